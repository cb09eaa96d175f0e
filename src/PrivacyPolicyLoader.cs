/*
 * Loads the privacy policy text, link and email from a Resources XML file and fills a panel that
 * is shown and hidden through its CanvasGroup. The first instance becomes the static instance, and
 * later ones destroy themselves. Start hides the panel and starts the asynchronous load. Once it
 * finishes, the link and email buttons open the loaded values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrivacyPolicyLoader : MonoBehaviour {
	public static PrivacyPolicyLoader instance;
	public CanvasGroup privacyPanel;
	public Text privacyPolicyTitleText;
	public Text privacyPolicyText;
	public Text privacyPolicyLink;
	public Text privacyPolicyEmail;
	public GameObject contentHolder;

	string textPrivacyPolicy = string.Empty;
    string linkPrivacyPolicy = string.Empty;
	string emailPrivacyPolicy = string.Empty;

	void Awake()
	{
		// Destroy is deferred, so a duplicate returns at once and leaves the static instance alone.
		if(instance!=null)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
	}

	// Use this for initialization
	void Start () {
		DisablePanel();
		privacyPolicyTitleText.text = "Privacy Policy";
		StartCoroutine (LoadPrivacy());

    }
	
	/// <summary>
	/// Polls once per frame until the asynchronous load finishes, then reads the root's direct
	/// string children by their name attribute.
	/// </summary>
	IEnumerator LoadPrivacy()
	{
		ResourceRequest rr = Resources.LoadAsync<TextAsset>("privacy_policy");

		while (!rr.isDone)
		{
			yield return null;
		}
		TextAsset asset = rr.asset as TextAsset;
		XElement root = XElement.Parse(asset.ToString());
		var resources = root.Element("resources");
		var strings = root.Elements("string");
		foreach (var element in strings)
		{
			if (element.Attribute("name").Value == "privacy_policy_link_text")
			{
				linkPrivacyPolicy = element.Element("a").Value;
			}
			if (element.Attribute("name").Value == "name_of_account")
			{
				// The account name and the body text are appended in the order they appear in the
				// file.
				textPrivacyPolicy += element.Value;
			}

			if (element.Attribute("name").Value == "privacy_policy_body_text")
			{
				textPrivacyPolicy += element.Value;
			}
			if (element.Attribute("name").Value == "email" )
			{
				emailPrivacyPolicy += element.Value;
			}
		}
		privacyPolicyLink.text = linkPrivacyPolicy;
		privacyPolicyText.supportRichText = true;
		privacyPolicyText.text = textPrivacyPolicy;
		privacyPolicyEmail.text = emailPrivacyPolicy;

		// The holder is switched off and on twice, one frame apart, and ends up active.
		contentHolder.SetActive(false);
		yield return null;
		contentHolder.SetActive(true);
		yield return null;
		contentHolder.SetActive(false);
		yield return null;
		contentHolder.SetActive(true);
	}


	public void DisablePanel()
	{
		// Hiding through the CanvasGroup keeps the panel's objects active while the panel blocks
		// no input.
		privacyPanel.alpha = 0f;
		privacyPanel.blocksRaycasts = false;
		privacyPanel.interactable = false;
	}

	public void EnablePanel()
	{
		privacyPanel.alpha = 1f;
		privacyPanel.blocksRaycasts = true;
		privacyPanel.interactable = true;
	}

	public void GoToSitePrivacyPolicy()
	{
		// The link stays empty until LoadPrivacy has finished.
		Application.OpenURL(linkPrivacyPolicy);
	}

  public void GoToEmail()
  {
    Application.OpenURL("mailto:" + emailPrivacyPolicy);
  }

}
