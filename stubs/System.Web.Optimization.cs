// Stand-in for Microsoft's System.Web.Optimization, which no registry here serves: a bundle renders one tag
// per file that its wildcards match on disk, less those an ignore rule drops. No minifying.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    public enum OptimizationMode { Always, WhenEnabled, WhenDisabled }

    public class Bundle
    {
        private readonly List<string> includes = new List<string>();
        private readonly string tag;

        public Bundle(string virtualPath, string tag)
        {
            Path = virtualPath;
            this.tag = tag;
        }

        public string Path { get; }

        /// <summary>
        /// Paths are kept as given. The real Include also resolves a {version} token, which this
        /// stub would search for literally as a file name.
        /// </summary>
        public Bundle Include(params string[] virtualPaths)
        {
            includes.AddRange(virtualPaths);
            return this;
        }

        internal IEnumerable<string> Tags(IgnoreList ignoreList) =>
            from include in includes
            let folder = VirtualPathUtility.GetDirectory(include)
            from file in Directory.GetFiles(HostingEnvironment.MapPath(folder), VirtualPathUtility.GetFileName(include)).Select(IO.Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal)
            where !ignoreList.Ignores(file)
            select string.Format(tag, VirtualPathUtility.ToAbsolute(folder + file));
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath, "<script src=\"{0}\"></script>") { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath, "<link href=\"{0}\" rel=\"stylesheet\"/>") { }
    }

    public class IgnoreList
    {
        private readonly List<Func<string, bool>> rules = new List<Func<string, bool>>();

        public void Clear() => rules.Clear();

        // Optimizations are on when compilation debug is off.
        public void Ignore(string pattern, OptimizationMode mode = OptimizationMode.Always)
        {
            var regex = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
            rules.Add(file => regex.IsMatch(file) && (mode == OptimizationMode.Always || mode == OptimizationMode.WhenEnabled != HttpContext.Current.IsDebuggingEnabled));
        }

        internal bool Ignores(string file) => rules.Any(rule => rule(file));
    }

    public class BundleCollection : List<Bundle>
    {
        public IgnoreList IgnoreList { get; } = new IgnoreList();

        /// <summary>
        /// A path with no matching bundle throws here because First finds nothing. The real Render
        /// instead emits a tag for that path itself.
        /// </summary>
        internal IHtmlString Render(string[] paths) =>
            new HtmlString(string.Join("\n", paths.SelectMany(path => this.First(bundle => bundle.Path == path).Tags(IgnoreList))));
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths) => BundleTable.Bundles.Render(paths);
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths) => BundleTable.Bundles.Render(paths);
    }
}
