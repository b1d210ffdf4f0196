/*
 * Holds fixed subject, package, version and recipient strings for a feedback mail, and on Android
 * gets a Java object from the static "instance" method of an email class, then calls its sendEmail
 * with them.
 */
using UnityEngine;

public class AdNetworkID_Android
{
    //---------------------- Feedback Mail -----------------------//
    public static string PACKAGE_NAME = "com.dravatro.mickos.adventure.voyage";
    public static string EMAIL_SUBJECT = "Micko's Adventure Voyage";
    public static string EMAIL_VERSION = "1 , " + "1.0";
    public static string EMAIL_ID = "feedback@mail.example";
    //--------------Android------------------//
    public static void SendFeedbackMail()
    {
        AndroidJavaObject ajo;
        AndroidJavaClass ajc = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
        ajo = ajc.CallStatic<AndroidJavaObject>("instance");
        // The arguments are passed by position, so their order here must match the Java method's
        // parameters: subject, package name, version, recipient.
        ajo.Call("sendEmail", EMAIL_SUBJECT, PACKAGE_NAME, EMAIL_VERSION, EMAIL_ID);
    }
}
