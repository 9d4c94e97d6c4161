/*
 * Uses xUnit to check that each ValidateHelper rule accepts a sample in its expected format and
 * refuses near misses. It then checks that every rule refuses null and the empty string, while
 * IsNullOrEmpty accepts both.
 */
using DeathWebControls;
using Xunit;

namespace VELTALIX.Shop.Tests
{
    /// <summary>
    /// The input rules of the controls library: each rule, and the null and empty branches.
    /// </summary>
    public class ValidateHelperTests
    {
        [Fact]
        public void RulesAcceptWholeMatchesOnlyAndRefuseNullAndEmpty()
        {
            Assert.True(ValidateHelper.IsNumeric("120"));
            // A leading zero is refused, and so is a minus sign.
            Assert.False(ValidateHelper.IsNumeric("012"));
            Assert.False(ValidateHelper.IsNumeric("-1"));
            // IsDate needs the date and the time together. A bare date fails here but passes
            // IsShortDate, which takes dashes and not slashes.
            Assert.True(ValidateHelper.IsDate("2026-12-14 08:30:00"));
            Assert.False(ValidateHelper.IsDate("2026-12-14"));
            Assert.True(ValidateHelper.IsShortDate("2026-12-14"));
            Assert.False(ValidateHelper.IsShortDate("2026/12/14"));
            Assert.True(ValidateHelper.IsTime("08:30:00"));
            // The time needs a two-digit hour and a seconds part, so 8:30 fails.
            Assert.False(ValidateHelper.IsTime("8:30"));
            Assert.True(ValidateHelper.IsEmail("agent@shop.example.com"));
            Assert.True(ValidateHelper.IsEmail("first.last@shop.example.com"));
            // A domain with no dot is refused.
            Assert.False(ValidateHelper.IsEmail("user@localhost"));
            Assert.True(ValidateHelper.IsLetters("Shop"));
            Assert.False(ValidateHelper.IsLetters("Shop1"));
            Assert.True(ValidateHelper.IsAlphanumeric("Shop1"));
            Assert.False(ValidateHelper.IsAlphanumeric("Shop 1"));
            Assert.True(ValidateHelper.IsChinese("商城"));
            Assert.False(ValidateHelper.IsChinese("商城1"));
            // Whitespace alone passes IsString, while null and empty fail it below.
            Assert.True(ValidateHelper.IsString("  "));

            foreach (string blank in new[] { null, "" })
            {
                Assert.False(ValidateHelper.IsNumeric(blank));
                Assert.False(ValidateHelper.IsDate(blank));
                Assert.False(ValidateHelper.IsShortDate(blank));
                Assert.False(ValidateHelper.IsTime(blank));
                Assert.False(ValidateHelper.IsEmail(blank));
                Assert.False(ValidateHelper.IsLetters(blank));
                Assert.False(ValidateHelper.IsAlphanumeric(blank));
                Assert.False(ValidateHelper.IsChinese(blank));
                Assert.False(ValidateHelper.IsString(blank));
                Assert.True(ValidateHelper.IsNullOrEmpty(blank));
            }
        }
    }
}
