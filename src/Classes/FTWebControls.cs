using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>
    /// Label of the site's own tag prefix
    /// </summary>
    public class FTWebLabel : Label
    {
    }

    /// <summary>
    /// Literal of the site's own tag prefix
    /// </summary>
    public class FTWebLiteral : Literal
    {
    }

    /// <summary>
    /// Button of the site's own tag prefix
    /// </summary>
    public class FTWebButton : Button
    {
    }
}
