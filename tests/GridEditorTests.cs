/*
 * Posts form bodies to the grid's read and update actions and parses their JSON answers. It checks
 * that the page names all four actions, that reads sort before paging, that second-level dates lie
 * a set number of days ahead and one year apart, and that updates return ModelState errors.
 */
using System;
using System.Linq;
using System.Text.Json;
using Xunit;

[Collection("site")]
public class GridEditorTests(Site site)
{
    private JsonElement Post(string action, string form) => JsonDocument.Parse(site.Post("/Home/" + action, form)).RootElement;

    // The update's first error for the field; null when it gives no Errors.
    private string Error(string action, string form, string field)
    {
        var errors = Post(action, form).GetProperty("Errors");
        // If Errors is an object without the field, GetProperty throws, so asking for the wrong
        // field fails the test instead of giving null.
        return errors.ValueKind == JsonValueKind.Null ? null : errors.GetProperty(field).GetProperty("errors")[0].GetString();
    }

    [Fact]
    public void PageNamesBothReadsAndBothUpdates()
    {
        var page = site.Get("/Home/GridEditor");
        foreach (var action in new[] { "GridEditor_Read", "GridEditor_Update", "GridEditor_SecondLevel_Read", "GridEditor_SecondLevel_Update" })
            Assert.Contains($"\"/Home/{action}\"", page);
    }

    [Fact]
    public void ReadSortsThenPages()
    {
        // With three items, sorting by ID descending gives 3, 2, 1. Page 2 of size 2 skips two of
        // them and leaves [1], while Total still counts all three.
        var result = Post("GridEditor_Read", "sort=ID-desc&page=2&pageSize=2&group=&filter=");
        Assert.Equal(3, result.GetProperty("Total").GetInt32());
        Assert.Equal([1], result.GetProperty("Data").EnumerateArray().Select(item => item.GetProperty("ID").GetInt32()));
    }

    [Fact]
    public void SecondLevelReadGivesTheThreeItemsWithTheirDates()
    {
        var items = Post("GridEditor_SecondLevel_Read", "sort=&group=&filter=").GetProperty("Data").EnumerateArray().ToList();
        Assert.Equal([1, 2, 3], items.Select(item => item.GetProperty("ID").GetInt32()));
        Assert.All(items, item =>
        {
            // Dates arrive as "/Date(ms)/"; the range [6..^2] cuts off the six-character prefix
            // and the ")/" suffix, leaving milliseconds since the Unix epoch.
            var dates = new[] { "StartDate", "EndDate" }.Select(name => DateTime.UnixEpoch.AddMilliseconds(long.Parse(item.GetProperty(name).GetString()[6..^2]))).ToList();
            // Each start lies its ID in days from now, rounded, so item 2 starts about two days
            // ahead.
            Assert.Equal(item.GetProperty("ID").GetInt32(), Math.Round((dates[0] - DateTime.UtcNow).TotalDays));
            Assert.Equal(dates[0].AddYears(1), dates[1]);
        });
    }

    [Fact]
    public void TopLevelUpdateGivesTheModelStateErrors()
    {
        Assert.Null(Error("GridEditor_Update", "ID=1&Description=Item", "ID"));
        Assert.Equal("The value 'abc' is not valid for ID.", Error("GridEditor_Update", "ID=abc&Description=Item", "ID"));
    }

    [Fact]
    public void SecondLevelUpdateGivesTheModelStateErrors()
    {
        const string item = "ID=1&EndDate=12/14/2027+1:15:05+PM&StartDate=";
        Assert.Null(Error("GridEditor_SecondLevel_Update", item + "12/14/2026+1:15:05+PM", "StartDate"));
        Assert.Equal("The StartDate field is required.", Error("GridEditor_SecondLevel_Update", item, "StartDate"));
    }
}
