using UnityEngine;
using UnityEngine.UI;


public class GettingUserName : MonoBehaviour
{
    //this script using for  update user name and display it on play1 image button with text editor 

    public InputField inputusername;//input feild for entring username
    public Text txtusername;//image button work as text 
    public GameObject Dialaogeuseername;//pop up namee username
    public GameObject Dialaogemainmenue;//main menue  dialouge for all buttons
    public GameObject panalusername;//play1 image button

    // Start is called before the first frame update
    void Start()
    {
        
        // Key "UserName" must match the one saved below; before any save, GetString returns an
        // empty string, so the greeting has no name.
        txtusername.text = "Helo " + PlayerPrefs.GetString("UserName");
       

    }

    public void GettingSettingUsername()
    {
        txtusername.text = "Helo " + inputusername.text;//diaplaying username on text editor of gherd image
        Debug.Log("user enter" + inputusername.text);
        // An empty input is stored too and replaces the saved name.
        PlayerPrefs.SetString("UserName",inputusername.text);//save user name in local storage
        HiddinngDialouge();
        
    }
    public void HiddinngDialouge()
    {

        //displaying Dialoug of main menue
        Dialaogemainmenue.SetActive(true);
        Dialaogeuseername.SetActive(false);
        panalusername.SetActive(true);
    }
    public void ShowingDialouge()
    {
        Debug.Log("Showing user name dialouge");
        //displaying user naming Dialoug
        Dialaogeuseername.SetActive(true);
        // HiddinngDialouge shows this panel again after saving.
        panalusername.SetActive(false);

    }
}
