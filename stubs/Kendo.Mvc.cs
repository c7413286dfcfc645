// Stand-in for Telerik's Kendo.Mvc server library, which no registry here serves: the members that
// HomeController calls, reading what the client's "aspnetmvc-ajax" transport posts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Kendo.Mvc.UI;

namespace Kendo.Mvc.UI
{
    /// <summary>
    /// Carries only paging and sorts; Kendo's DataSourceRequest also has filters, groups and
    /// aggregates, and its Sorts holds SortDescriptor objects, not tuples.
    /// </summary>
    public class DataSourceRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        public List<(string Member, bool Descending)> Sorts { get; set; }
    }

    public class DataSourceResult
    {
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
        public object Errors { get; set; }
    }

    // Binds page=1&pageSize=2&sort=Description-desc~ID-asc; filtering and grouping are not read.
    public class DataSourceRequestAttribute : CustomModelBinderAttribute, IModelBinder
    {
        public override IModelBinder GetBinder() => this;

        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            Func<string, string> value = name => bindingContext.ValueProvider.GetValue(name)?.AttemptedValue ?? "";
            int.TryParse(value("page"), out var page);
            int.TryParse(value("pageSize"), out var pageSize);
            return new DataSourceRequest
            {
                Page = page,
                PageSize = pageSize,
                Sorts = value("sort").Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(sort => (sort.Substring(0, sort.LastIndexOf('-')), sort.EndsWith("-desc"))).ToList()
            };
        }
    }
}

namespace Kendo.Mvc.Extensions
{
    public static class DataSourceExtensions
    {
        // Sorts by the request's property paths, then takes its page; Total counts the items before paging.
        public static DataSourceResult ToDataSourceResult<T>(this IEnumerable<T> enumerable, DataSourceRequest request)
        {
            IOrderedEnumerable<T> sorted = null;
            foreach (var sort in request.Sorts)
            {
                var path = sort.Member.Split('.');
                Func<T, object> key = item => path.Aggregate((object)item, (o, name) => o?.GetType().GetProperty(name).GetValue(o, null));
                sorted = sorted == null
                    ? (sort.Descending ? enumerable.OrderByDescending(key) : enumerable.OrderBy(key))
                    : (sort.Descending ? sorted.ThenByDescending(key) : sorted.ThenBy(key));
            }
            var list = (sorted ?? enumerable).ToList();
            return new DataSourceResult
            {
                Data = request.PageSize > 0 ? list.Skip((request.Page - 1) * request.PageSize).Take(request.PageSize).ToList() : list,
                Total = list.Count
            };
        }

        // The errors as { "Field": { "errors": [messages] } }, null when there are none.
        public static DataSourceResult ToDataSourceResult(this ModelStateDictionary modelState)
        {
            var errors = modelState.Where(field => field.Value.Errors.Any()).ToDictionary(field => field.Key,
                field => new { errors = field.Value.Errors.Select(error => error.ErrorMessage) });
            return new DataSourceResult { Errors = errors.Any() ? errors : null };
        }
    }
}
