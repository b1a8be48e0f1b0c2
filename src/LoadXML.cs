/*
 * Reads the settings XML in Awake and copies its values into public static fields: two flags, link
 * and ad id strings, the AdMob interval and count, and one action list per page. Each element is
 * looked up by name under the root; a missing one makes the indexer return null and the read
 * throw, leaving the fields after it at their earlier values. Bools and numbers are parsed from
 * the element text, so bad text throws in the same way.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the settings file (a path or URL) into static fields in Awake, so the other scripts can
/// read them from Start on.
/// </summary>
public class LoadXML : MonoBehaviour
{
	/// <summary>
	/// Names of the root's child elements that hold each page's action list.
	/// </summary>
	public const string MENU_page = "Menu";
	public const string INGAME_page = "InGame";
	public const string LEVELCOMPLETE_page = "LevelComplete";
	public const string LEVELFAIL_page = "LevelFail";
	/// <summary>
	/// Action names; Awake copies action texts as written, with no check against these.
	/// </summary>
	public const string ACTION_Admob = "admob";
	public const string ACTION_Chart = "chartboost";
	public const string ACTION_Rate = "rate";
	public const string ACTION_Promo = "promo";

	public static bool ForMobile;
	public static bool popUpRequire;
	public static string moregameLinkNormal = "";
	public static string moregamelinkExit = "";
	public static string exitGame = "";
	public static string imgLinkTo = "";
	public static string imgPromoPath = "";
	public static string imgPromoLinkTo = "";
	public static string ADMOB_ID = "";
	public static string CHARTBOOST_ID = "";
	public static string CHARTBOOST_ID2 = "";
	/// <summary>Seconds that must pass between two AdMob shows.</summary>
	public static float AdmobTimer;
	/// <summary>AdMob shows before Chartboost takes over.</summary>
	public static int AdmobMaxReq;
	public static List<string> MENUfs = new List<string>();
	public static List<string> INGAMEfs = new List<string>();
	public static List<string> LEVELCOMPLETEfs = new List<string>();
	public static List<string> LEVELFAILfs = new List<string>();

	/// <summary>
	/// XmlDocument.Load takes a file path or a URL; a relative path resolves against the working
	/// directory.
	/// </summary>
	public string settingsPath = "settings.xml";

	void Awake()
	{
		XmlDocument settings = new XmlDocument();
		settings.Load(settingsPath);
		XmlElement root = settings.DocumentElement;
		ForMobile = bool.Parse(root["ForMobile"].InnerText);
		popUpRequire = bool.Parse(root["popUpRequire"].InnerText);
		moregameLinkNormal = root["moregameLinkNormal"].InnerText;
		moregamelinkExit = root["moregamelinkExit"].InnerText;
		exitGame = root["exitGame"].InnerText;
		imgLinkTo = root["imgLinkTo"].InnerText;
		imgPromoPath = root["imgPromoPath"].InnerText;
		imgPromoLinkTo = root["imgPromoLinkTo"].InnerText;
		ADMOB_ID = root["ADMOB_ID"].InnerText;
		CHARTBOOST_ID = root["CHARTBOOST_ID"].InnerText;
		CHARTBOOST_ID2 = root["CHARTBOOST_ID2"].InnerText;
		// Parsed with the current culture, so the decimal separator the file needs follows the
		// machine's settings.
		AdmobTimer = float.Parse(root["AdmobTimer"].InnerText);
		AdmobMaxReq = int.Parse(root["AdmobMaxReq"].InnerText);
		// Each list is replaced, not appended to, so it holds the file's actions alone.
		MENUfs = Actions(root, MENU_page);
		INGAMEfs = Actions(root, INGAME_page);
		LEVELCOMPLETEfs = Actions(root, LEVELCOMPLETE_page);
		LEVELFAILfs = Actions(root, LEVELFAIL_page);
	}

	/// <summary>The page's action names in file order.</summary>
	static List<string> Actions(XmlElement root, string page)
	{
		List<string> actions = new List<string>();
		// Only direct children named action count, in file order: a Menu element holding action
		// elements "rate" then "promo" gives ["rate", "promo"]; each text is taken whole,
		// whitespace included.
		foreach (XmlNode action in root[page].SelectNodes("action"))
		{
			actions.Add(action.InnerText);
		}
		return actions;
	}
}
