// Stand-in for the Prime31 Etcetera plugin: the native progress dialog; there is no native UI here, so it only logs.
using UnityEngine;

public static class EtceteraAndroid
{
    public static void showProgressDialog(string title, string message)
    {
        Debug.Log("Progress dialog: " + message);
    }

    public static void hideProgressDialog()
    {
    }
}
