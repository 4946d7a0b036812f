using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Net.Mail;
using System.Text;

public class EndGameVideoController : MonoBehaviour
{
    public OnlineVideoPlayer videoPlayer;
    public string videoUrl;
    [Tooltip("Caso o vídeo seja do Google Drive, basta inserir o ID do arquivo compartilhado na Video URL e marcar esta checkbox")]
    public bool fromGoogleDrive;
    public SendGridController sendGrid;

    //Subscribe Form
    public GameObject subscribeForm;
    public GameObject confirmationBackground;
    public GameObject confirmationPopup;
    public string mailChimpUrl = "https://{0}.api.mailchimp.com/3.0/lists/{1}/members";

    public void CallFinalVideo()
    {
        gameObject.SetActive(true);
        StartCoroutine(FinalVideoRoutine());
    }

    IEnumerator FinalVideoRoutine()
    {
        // Global audio is muted while the final video plays and restored only after the play
        // coroutine finishes.
        AudioListener.volume = 0;
        subscribeForm.SetActive(false);
        confirmationBackground.SetActive(false);
        confirmationPopup.SetActive(false);
        videoPlayer.gameObject.SetActive(true);
        if (fromGoogleDrive)
        {
            // The play call is yielded on, so the subscribe form and cursor unlock wait until
            // playback ends.
            yield return videoPlayer.PlayFromGoogleDrive(videoUrl);
        }
        else
        {
            yield return videoPlayer.PlayFromURL(videoUrl);
        }
        subscribeForm.SetActive(true);
        // The cursor is unlocked so the player can type into the form.
        Cursor.lockState = CursorLockMode.None;
        AudioListener.volume = 1f;
    }

    public void ReturnToMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loader");
    }

    public void SendEndGameMail(InputField input)
    {
        StartCoroutine(SendEndGameMailRoutine(input));
    }
    /// <summary>
    /// The internal notification mail is sent first, then the confirmation popup shows, and only
    /// after that does the mailing-list subscription start. The subscription is not awaited here.
    /// </summary>
    IEnumerator SendEndGameMailRoutine(InputField input)
    {
        // The typed text goes into the body unchecked; only the subscription step validates it as
        // an address.
        string body = "Novo EndGame realizado por: "+input.text;
        yield return sendGrid.SendMail("endgame@studio.example", "EndGame Form", new string[] { "gamelab@studio.example" }, "Formulario de EndGame", body);
        confirmationPopup.SetActive(true);
        StartCoroutine(SubscribeRoutine(input.text));
    }

    //MAILCHIMP***
    /// <summary>
    /// Attempt to subscribe an email
    /// </summary>
    public IEnumerator SubscribeRoutine(string email)
    {
        // An invalid or empty address never reaches the mailing-list request.
        if (IsValidEmail(email))
        {
            WWW www = BuildWWW(email);

            // Wait for request to complete
            if (www != null)
            {
                yield return StartCoroutine(SendToMailChimp(www));
            }
            else
            {
                print("Fail to subscribe");
            }
        }
        else
        {
            print("MailChimp — Invalid email");
        }
    }
    /// <summary>
    /// FUnctions that checks if a string is a valid email
    /// </summary>
    bool IsValidEmail(string email)
    {
        // The empty case is returned early because MailAddress throws on an empty string.
        if (string.IsNullOrEmpty(email))
        {
            return false;
        }
        try
        {
            // Validity is decided only by whether MailAddress parses the text without throwing.
            MailAddress address = new MailAddress(email);
            return true;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Confirm if an email was successfully subscribed
    /// </summary>
    IEnumerator SendToMailChimp(WWW www)
    {
        // Wait for request to complete
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            print("MailChimp — Subscribe success");
        }
        else
        {
            // Fail - likely a bad API or list ID, check document for codes
            print("MailChimp — Subscribe error: " + www.error);
        }
    }
    /// <summary>
    /// Build a Mailchimp request.
    /// </summary>
    WWW BuildWWW(string email)
    {
        // {0} is filled with the data-center prefix taken from the API key, and {1} with the list
        // ID.
        string url = mailChimpUrl;

        // The doubled braces are literal JSON braces for string.Format. The email's backslashes
        // and quotes are escaped, as a JSON string needs.
        string body =   "{{\"email_address\":\"{0}\"," +
                        " \"status\":\"subscribed\"}}";

        // API Key from Mailchimp account
        string apiKey = "YOUR_MAILCHIMP_API_KEY-us14";

        // ListID is the identifier of the list you specifically want your request to go into
        string listId = "YOUR_MAILCHIMP_LIST_ID";

        Dictionary<string, string> headers = new Dictionary<string, string>
            {{ "Authorization", "apikey " + apiKey }};

        // This string represents the JSON object that is the member for the list: email and subscription status
        // Look at documentation on the Mailchimp API (https://developer.mailchimp.com/documentation/mailchimp/reference/lists/members/)
        body = string.Format(body, email.Replace("\\", "\\\\").Replace("\"", "\\\""));

        // Encoding turns the string into bytes which is how we put it in the request
        byte[] jsonBytes = Encoding.ASCII.GetBytes(body);

        // Splits the API key to get the server prefix
        string[] split = apiKey.Split('-');
        // The key must contain exactly one '-'. The text after it is the server prefix, for
        // example "abc-us14" gives "us14".
        if (split.Length != 2)
        {
            Debug.LogError("MailChimp — Invalid API Key format");
            return null;
        }

        string serverPrefix = split[1];

        // This constructs the URL with the server prefix and the list ID
        url = string.Format(url, serverPrefix, listId);

        // Passing a body makes this a POST request.
        return new WWW(url, jsonBytes, headers);
    }
}
