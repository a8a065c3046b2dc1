// The site's application class, under ASP.global_asax, the name that the page's ApplicationInstance
// gives a compiled Global.asax. Global.asax names its generated subclass otherwise, so the two don't clash.
namespace ASP
{
    /// <summary>
    /// Declares no handlers, so the application keeps HttpApplication's default behaviour.
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
