using System.Globalization;
using System.Web;

namespace FT.GenericBL
{
    /// <summary>
    /// Captions of the site's global resources
    /// </summary>
    public class ResourceManager
    {
        /// <summary>
        /// The caption of strName for the current UI culture, else strName itself
        /// </summary>
        public static string GetCultureSpecificNames(string strName)
        {
            object objCaption = HttpContext.GetGlobalResourceObject("Captions", strName, CultureInfo.CurrentUICulture);
            return objCaption == null ? strName : objCaption.ToString();
        }
    }
}
