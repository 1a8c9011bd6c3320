/*
 * Loads OAuth client credentials from a JSON resource and runs two web requests as Unity
 * coroutines. init reads the settings into the static ClientSecret and ClientID, so it must run
 * before Authentication, which puts ClientID into the authorization URL. postImage sends a JSON
 * string to a script endpoint, and Authentication sends a GET to Google's OAuth 2.0 authorization
 * endpoint with three scopes. Both coroutines wait one frame, send, wait for completion, and log
 * either the error or the response body.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

/// <summary>
/// JsonUtility fills only serializable types and public fields whose names match the JSON keys, so
/// these names must stay in step with the settings file.
/// </summary>
[Serializable]
public class GoogleDriveSettings
{
    public string clientSecret;
    public string pcClientId;
    public string androidClientId;
    public string iOSClientId;
}



public class GoogleScopes
{
    public static string DRIVE_FILE = "https://www.googleapis.com/auth/drive.file";
    public static string DRIVE_APPDATA = "https://www.googleapis.com/auth/drive.appdata";
    public static string USER_EMAIL = "https://www.googleapis.com/auth/userinfo.email";
}

public class GoogleDrive
{
    public static string ClientSecret { get; set; }
    public static string ClientID { get; set; }



    public static void init()
    {
        // Resources.Load takes the path without its extension and returns null when no asset is
        // found, so a missing settings file throws here.
        string json = Resources.Load<TextAsset>("GoogleDrive/Settings").text;

        var settings = JsonUtility.FromJson<GoogleDriveSettings>(json);
        ClientSecret = settings.clientSecret;
        // ClientID comes from androidClientId on every platform; the other client IDs are read
        // into settings but not copied.
        ClientID = settings.androidClientId;
    }

    public static IEnumerator postImage(string data)
    {
        string url = "https://script.google.com/macros/s/SCRIPT_DEPLOYMENT_ID/exec";
        // Waits one frame before the request is built.
        yield return null;

        using (UnityWebRequest webRequest = new UnityWebRequest(url, "POST"))
        {
            // The caller's string is sent as UTF-8 bytes with no validation; the JSON content type
            // is declared both on the upload handler and as a header.
            byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(data);
            webRequest.uploadHandler = new UploadHandlerRaw(bodyRaw);
            webRequest.uploadHandler.contentType = "application/json";
            webRequest.downloadHandler = new DownloadHandlerBuffer();
            webRequest.SetRequestHeader("Content-Type", "application/json");
            webRequest.SetRequestHeader("Accept", "application/json");
            // Resumes only after the request completes, so isError and the response text are final
            // when they are read.
            yield return webRequest.Send();

            if (webRequest.isError)
            {
                Debug.Log("drive " + webRequest.error);
            }
            else
            {
                Debug.Log("drive " + webRequest.downloadHandler.text);
            }
        }
    }

    public static IEnumerator Authentication()
    {
        string mainUrl = "https://accounts.google.com/o/oauth2/v2/auth";
        string[] scopes = new string[3] {
            GoogleScopes.DRIVE_APPDATA,
            GoogleScopes.DRIVE_FILE,
            GoogleScopes.USER_EMAIL
        };

        // The scopes are joined with spaces; System.Uri percent-encodes those spaces when
        // AbsoluteUri is read, and that encoded form is both logged and requested.
        Uri uri = new Uri(mainUrl + "?scope=" + String.Join(" ", scopes)
                          + "&include_granted_scopes=true&response_type=code"
                          + "&access_type=offline&redirect_uri=http://localhost:3000"
                          + "&client_id=" + ClientID);

        Debug.Log("drive " + uri.AbsoluteUri);

        yield return null;

        // The response to the authorization URL is only logged, never parsed, so no token or code
        // is kept.
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri.AbsoluteUri))
        {
            yield return webRequest.Send();

            if (webRequest.isError)
            {
                Debug.Log("drive " + webRequest.error);
            }
            else
            {
                Debug.Log("drive " + webRequest.downloadHandler.text);
            }
        }
    }


}
