using System.Net;
using System.Text.RegularExpressions;

namespace Nortevo.Tests;

/// <summary>The running site, driven as a browser would: GET, and POST back with the page's fields.</summary>
public static class Site
{
    /// <summary>
    /// Redirects are not followed, so callers see the 302 and its Location header. The long timeout
    /// gives slow pages time to answer.
    /// </summary>
    public static readonly HttpClient Http = new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(3) };

    public static async Task<string> Get(string path)
    {
        var response = await Http.GetAsync(path);
        var html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, html);
        return html;
    }

    /// <summary>Posts the page's form back: its hidden, text and selected fields, changed by <paramref name="fields"/>.</summary>
    public static async Task<string> PostBack(string path, string page, params (string Name, string Value)[] fields)
    {
        var form = new Dictionary<string, string>();
        // Only hidden and text inputs are collected. A missing value attribute becomes an empty
        // string, and values are HTML-decoded back to what a browser would send.
        foreach (Match m in Regex.Matches(page, @"<input[^>]*type=""(?:hidden|text)""[^>]*>"))
            form[Attribute(m.Value, "name")] = WebUtility.HtmlDecode(Attribute(m.Value, "value") ?? "");
        foreach (Match m in Regex.Matches(page, @"<select[^>]*name=""([^""]+)""[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            // This falls back to the first option when none is marked selected, as a browser
            // submits. The pattern expects selected="selected" before value inside the tag.
            var selected = Regex.Match(m.Groups[2].Value, @"<option selected=""selected"" value=""([^""]*)""");
            form[m.Groups[1].Value] = (selected.Success ? selected : Regex.Match(m.Groups[2].Value, @"value=""([^""]*)""")).Groups[1].Value;
        }
        foreach (Match m in Regex.Matches(page, @"<textarea[^>]*name=""([^""]+)""[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        // The given fields are applied last, so they override anything read from the page.
        foreach (var (name, value) in fields) form[name] = value;
        var response = await Http.PostAsync(path, new FormUrlEncodedContent(form));
        var html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, html);
        return html;
    }

    /// <summary>
    /// Returns null when the tag has no such attribute.
    /// </summary>
    static string Attribute(string tag, string name) => Regex.Match(tag, name + @"=""([^""]*)""") is { Success: true } m ? m.Groups[1].Value : null;
}
