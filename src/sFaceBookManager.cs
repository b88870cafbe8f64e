/*
 * Opens a Facebook page URL in the system browser with a query string that carries an app id and
 * six share fields; OnBtnFaceBook is a button handler that sends it fixed values.
 */
using UnityEngine;

public class sFaceBookManager : MonoBehaviour {
    private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    private const string FACEBOOK_URL = "https://www.facebook.com/example-page/";

    public static void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter) {
        // Fields are joined by plain concatenation in a fixed order, and each one is sent even
        // when empty; only the six arguments are URL-escaped, not the constant app id.
        Application.OpenURL(FACEBOOK_URL + "?" +
                    "app_id=" + FACEBOOK_APP_ID + "&" +
                    "link=" + WWW.EscapeURL(linkParameter) + "&" +
                    "name=" + WWW.EscapeURL(nameParameter) + "&" +
                    "caption=" + WWW.EscapeURL(captionParameter) + "&" +
                    "description=" + WWW.EscapeURL(descriptionParameter) + "&" +
                    "picture=" + WWW.EscapeURL(pictureParameter) + "&" +
                    "redirect_uri=" + WWW.EscapeURL(redirectParameter));
    }

    public void OnBtnFaceBook() {
        ShareToFacebook(string.Empty, string.Empty, string.Empty, string.Empty, "https://www.google.co.kr/images/srpr/logo11w.png", "http://www.facebook.com");
    }
}
