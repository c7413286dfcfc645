/*
 * Reads the DirectEdit page's form, resends all of its input values with one nested date cleared,
 * and checks that the update answers with that field's required-field error as JSON.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class DirectEditTests(Site site)
{
    [Fact]
    public void SavingThePageWithAnEmptiedDateGivesTheServersError()
    {
        var page = site.Get("/Home/DirectEdit");
        Assert.Contains("action=\"/Home/GridEditor_Update\"", page);
        // Only inputs whose name attribute comes before value are picked up, and a repeated name
        // would make ToDictionary throw.
        var fields = Regex.Matches(page, "<input [^>]*name=\"([^\"]+)\" [^>]*value=\"([^\"]*)\"")
            .ToDictionary(match => match.Groups[1].Value, match => WebUtility.HtmlDecode(match.Groups[2].Value));
        Assert.Equal("Item 1-2", fields["Description"]);
        Assert.Equal("Item Type 1-2", fields["ItemType.Description"]);
        fields["SecondLevelItems[1].EndDate"] = "";
        var form = string.Join("&", fields.Select(field => field.Key + "=" + System.Uri.EscapeDataString(field.Value)));
        Assert.Contains("{\"SecondLevelItems[1].EndDate\":{\"errors\":[\"The EndDate field is required.\"]}}", site.Post("/Home/GridEditor_Update", form));
    }
}
