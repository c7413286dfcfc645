/*
 * Registers script and style bundles under fixed virtual paths, each gathering files by wildcard
 * name pattern, then replaces the ignore list that decides which matching files are left out.
 */
using System.Web;
using System.Web.Optimization;

namespace MvcApplication1
{
    public class BundleConfig
    {
        // For more information on bundling, visit http://go.microsoft.com/fwlink/?LinkId=254725
        public static void RegisterBundles(BundleCollection bundles)
        {
            // The jquery-1.* wildcard matches any 1.x file name, so changing the jQuery file
            // version needs no edit here.
            bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
                        "~/Scripts/jquery-1.*"));

            bundles.Add(new ScriptBundle("~/bundles/kendo").Include(
                        "~/Scripts/kendo.web.*",
                        "~/Scripts/kendo.aspnetmvc.*"));

            bundles.Add(new StyleBundle("~/Content/kendo").Include(
                            "~/Content/kendo.common.*",
                            "~/Content/kendo.default.*"));

            // Clearing first removes the default ignore patterns, so only the three below apply;
            // the *.debug.js rule applies only when optimization is enabled.
            bundles.IgnoreList.Clear();
            bundles.IgnoreList.Ignore("*.intellisense.js");
            bundles.IgnoreList.Ignore("*-vsdoc.js");
            bundles.IgnoreList.Ignore("*.debug.js", OptimizationMode.WhenEnabled);
        }
    }
}
