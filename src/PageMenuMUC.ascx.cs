using System.Web;
using System.Web.UI.WebControls;

/// <summary>
/// The mobile page menu: links to the pages under a Web.sitemap node
/// </summary>
public class PageMenuMUC : System.Web.UI.UserControl
{
    #region Controls
    protected BulletedList blPageMenu;
    #endregion Controls

    #region Methods

    /// <summary>
    /// Shows, as links, the pages under the Web.sitemap node titled strTitle
    /// </summary>
    public void CreatePageMenu(string strTitle)
    {
        foreach (SiteMapNode objNode in SiteMap.RootNode.GetAllNodes())
        {
            if (objNode.Title == strTitle)
            {
                foreach (SiteMapNode objChild in objNode.ChildNodes)
                    blPageMenu.Items.Add(new ListItem(objChild.Title, objChild.Url));
            }
        }
    }

    #endregion Methods
}
