/*
 * Checks that Configuration.LoadConfig accepts an ini-style line with one '=' and refuses a line
 * whose value holds a second '='.
 */
using System.Text;
using DevelopEngine;
using Xunit;

public class ConfigTests
{
    // GameConfig.LoadConfig hands the bytes of its Config TextAsset to Configuration.LoadConfig.
    [Fact]
    public void LineWithTwoEqualsFailsTheLoad()
    {
        Configuration good = new Configuration();
        Assert.True(good.LoadConfig(Encoding.UTF8.GetBytes("[network]\nrecordaddress = http://127.0.0.1:18080/ -- login\n")));
        // The value keeps only the address; the trailing " -- login" is dropped.
        Assert.Equal("http://127.0.0.1:18080/", good.GetVal("network", "recordaddress"));

        Configuration bad = new Configuration();
        Assert.False(bad.LoadConfig(Encoding.UTF8.GetBytes("[Url]\nUpdateUrl=http://127.0.0.1/?v=1\n")));
    }
}
