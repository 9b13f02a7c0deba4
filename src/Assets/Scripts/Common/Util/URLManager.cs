/*
 * Builds the game's server and web page addresses from static values. GetApiURL composes API
 * endpoints from ServerAPIName plus a path. The terms and rights pages are fixed API names passed
 * through it. The inquiry form link is assembled separately, with the device model, OS and app
 * version as URL-escaped query parameters.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class URLManager
{
    /// <summary>
    /// This field is not readonly, so changing it at runtime redirects every URL that GetApiURL
    /// builds afterwards.
    /// </summary>
    public static ObscuredString ServerAPIName = "otome"; // 実機で参照するサーバー
    //============================
    public static readonly ObscuredString URL_DORTEDOR = "http://www.studio.example/"; //サーバー
    public static readonly ObscuredString URL_GARVEVIK = "http://portal.example/"; //サーバー
    public static readonly ObscuredString URL_REVIEW = "market://details?id=com.studio.otome"; // Gameのマーケットリンク


    /// <summary>
    /// APIのURLを返します
    /// </summary>
    /// <returns>The api UR.</returns>
    /// <param name="api">Api.</param>
    public static string GetApiURL(string api)
    {
        string strResult = string.Empty;
        // ServerAPIName becomes the first label of the host name, so each server name selects its
        // own subdomain.
        strResult = "https://" + ServerAPIName + ".portal.example/api";
        strResult = strResult + "/" + api;
        return strResult;
    }

    /// <summary>
    /// 規約ページを取得する
    /// </summary>
    /// <returns>The kiyaku UR.</returns>
    public static string GetKiyakuURL()
    {
        return GetApiURL("kiyaku");
    }

    /// <summary>
    /// 権利表記ページを取得する
    /// </summary>
    /// <returns>The copy right UR.</returns>
    public static string GetCopyRightURL()
    {
        return GetApiURL("copyright");
    }

    /// <summary>
    /// 問い合わせのURL
    /// </summary>
    /// <returns>The inquiry UR.</returns>
    public static string GetInquiryURL()
    {
        string game_id = "garvevik003";
        string entry_id = string.Empty;
        string entry_model = WWW.EscapeURL(SystemInfo.deviceModel);
        string entry_os = WWW.EscapeURL(SystemInfo.operatingSystem);
        string entry_appli = WWW.EscapeURL(Application.version);
        string baseUrl = "https://portal.example/inquiry/game/form.php";
        // entry_id is sent with an empty value, and game_id goes into the query without escaping.
        string strResult = baseUrl + "?game_id=" + game_id + "&entry_id=" + entry_id + "&entry_model=" + entry_model + "&entry_os=" + entry_os + "&entry_appli=" + entry_appli;
        return strResult;
    }
}
