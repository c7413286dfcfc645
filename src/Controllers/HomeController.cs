/*
 * Serves the Kendo grid pages and their Ajax endpoints. Read actions build a fresh in-memory item
 * set per request and let the posted DataSourceRequest page, sort and filter it into the JSON
 * reply. Update actions return only model validation state.
 */
using System.Web.Mvc;
using Kendo.Mvc.Extensions;
using Kendo.Mvc.UI;
using MvcApplication1.Models;

namespace MvcApplication1.Controllers
{
    public class HomeController : Controller
    {
        // GET: /Home/
        public ActionResult Index()
        {
            return View();
        }

        // GET: /Home/GridEditor
        public ActionResult GridEditor()
        {
            return View();
        }
        public ActionResult GridEditor_Read([DataSourceRequest] DataSourceRequest request)
        {
            //Use the DataSource on the server-side.
            DataSourceResult result = TopLevelItem.GetItems().TopLevelItems.ToDataSourceResult(request);
            return Json(result);

        }

        public ActionResult GridEditor_Update([DataSourceRequest] DataSourceRequest request, TopLevelItem model)
        {
            // The posted model is bound and validated but not stored, so the reply carries only
            // validation errors and the next read returns the original data.
            return Json(ModelState.ToDataSourceResult());

        }

        public ActionResult GridEditor_SecondLevel_Read([DataSourceRequest] DataSourceRequest request)
        {
            //Use the DataSource on the server-side.
            DataSourceResult result = TopLevelItem.GetItems().SecondLevelItems.ToDataSourceResult(request);
            return Json(result);

        }

        public ActionResult GridEditor_SecondLevel_Update([DataSourceRequest] DataSourceRequest request, SecondLevelItem model)
        {
            return Json(ModelState.ToDataSourceResult());

        }

        public ActionResult DirectEdit()
        {
            //select the second items in the first level list to edit.
            return View(TopLevelItem.GetItems().TopLevelItems[1]);
        }
    }
}
