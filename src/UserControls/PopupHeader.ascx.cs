using System.Web.UI.HtmlControls;

/// <summary>
/// The popup's top header: the page's title and a close link
/// </summary>
public class UserControls_PopupHeader : System.Web.UI.UserControl
{
    #region Controls
    protected HtmlGenericControl divTopHeader;
    #endregion Controls

    #region Methods

    /// <summary>
    /// Hides the top header
    /// </summary>
    public void HideTopHeader()
    {
        divTopHeader.Visible = false;
    }

    #endregion Methods
}
