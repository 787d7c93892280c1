using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The game's calls into the SDK: the rate prompt and the studio's other games.
    /// </summary>
    public class Util
    {
        public static void ShowRate()
        {
            VelnoVia.ShowEvaluate(LangUtil.GetText("rate_title"), LangUtil.GetText("rate_message"),
                LangUtil.GetText("rate_yes"), LangUtil.GetText("rate_next"), LangUtil.GetText("rate_no"));
        }

        /// <summary>
        /// Opens the download address of the first game the SDK lists.
        /// </summary>
        public static void ShowOtherGames()
        {
            var games = VelnoVia.GetVelnoViaGames();
            if (games.Count > 0)
            {
                Application.OpenURL(games[0].downloadUrl);
            }
        }
    }
}
