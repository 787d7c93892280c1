/*
 * Fallback backend for the editor and any platform other than Android and iPhone. Logging, init
 * and ads only write debug lines, the MAC address is a fixed string, and the country code comes
 * from the system language through the base class.
 */
using UnityEngine;

public class VelnoViaDefault : VelnoViaAbstract
{

    public override string PGGetAdsConfVersionUrl()
    {
        return "http://ads.britetia.com/json/version.txt";
    }

    public override string PGGetAdsConfUrl()
    {
        return "http://ads.britetia.com/json/json_config.txt";
    }

    public override string PGGetMacAddress()
    {

        return "no mac";
    }

    public override void PGLogGameOver(string score, string maxScore, string process, string gameData)
    {
        Debug.Log("default no Log GameOver");
    }

    public override void PGLogLogin()
    {
        Debug.Log("default no Log Login");
    }



    public override void VelnoViaInit(string appKey, string gameId, string ssId, string gameVersio,string sdkGoName)
    {
        Debug.Log("default sdk no init");
    }

    public override void PGShowAds(string adsUrl, string jumpUrl)
    {
        Debug.Log("default no ads");
    }

    public override string PGGetCountryCode()
    {

        return base.PGGetCountryCode();
    }
}
