// Stand-in for the minimap's marker (a package that this code does not hold): OnOffManager switches
// which marker the minimap shows.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive;
}
