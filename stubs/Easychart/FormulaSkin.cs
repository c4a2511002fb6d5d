// Stands in for Easychart.Finance.FormulaSkin, the chart's colour schemes.
namespace Easychart.Finance
{
    public class FormulaSkin
    {
        private static readonly string[] skins = { "RedWhite", "GreenWhite", "BlackBlue", "BlackWhite" };

        /// <summary>The names of the skins the chart can be drawn in.</summary>
        public static string[] GetAllSkins()
        {
            return (string[])skins.Clone();
        }
    }
}
