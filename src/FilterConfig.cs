/*
 * Adds HandleErrorAttribute globally, so unhandled action exceptions render an error view when
 * custom errors are on.
 */
using System.Web;
using System.Web.Mvc;

namespace MvcApplication1
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
