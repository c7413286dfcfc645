/*
 * Checks that the home page links to both editors and renders five script or style tags whose
 * files all load. It also checks that /api paths come back as a JSON 404 and that a failing action
 * shows the shared error view.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class HomeTests(Site site)
{
    [Fact]
    public void HomePageRendersTheLayoutWithItsBundlesAndLinks()
    {
        var page = site.Get("/");
        Assert.Contains("href=\"/Home/GridEditor\"", page);
        Assert.Contains("href=\"/Home/DirectEdit\"", page);
        var files = Regex.Matches(page, "<(?:script src|link href)=\"([^\"]+)\"").Select(match => match.Groups[1].Value).ToList();
        Assert.Equal(5, files.Count);
        Assert.All(files, file => Assert.Equal(HttpStatusCode.OK, site.Client.GetAsync(file).Result.StatusCode));
    }

    [Fact]
    public void ApiRoutesReachWebApi()
    {
        var response = site.Client.GetAsync("/api/anything").Result;
        // The JSON content type shows that the 404 came from Web API and not from MVC's HTML error
        // handling.
        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        Assert.Equal("application/json", response.Content.Headers.ContentType.MediaType);
    }

    [Fact]
    public void AFailingActionShowsTheSharedErrorView()
    {
        // Json refuses GET.
        var response = site.Client.GetAsync("/Home/GridEditor_Read").Result;
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.Contains("An error occurred while processing your request.", response.Content.ReadAsStringAsync().Result);
    }
}
