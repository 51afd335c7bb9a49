/*
 * Checks the phone formatting rules used by the detail pass and the reading of an OlxUser from
 * JSON.
 */
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class RuleTests
    {
        [Fact]
        public void FormatPhone_KeepsDigitsFiltersInitialsAndFillsTheFormat()
        {
            Assert.Equal("+420777123456", StringHelper.FormatPhone(" +420 (777) 123-456", "", ""));
            // A number starting with none of the listed initials is emptied, while a listed
            // initial keeps it.
            Assert.Equal("", StringHelper.FormatPhone("+420 777 123 456", "", "6, +421"));
            Assert.Equal("+420777123456", StringHelper.FormatPhone("+420 777 123 456", "", "6, +420"));
            // Each # in the format takes the next digit.
            Assert.Equal("777 123 456", StringHelper.FormatPhone("777123456", "### ### ###", ""));
        }

        [Fact]
        public void OlxUser_IsReadFromItsJson()
        {
            // Empty objects and arrays in the JSON still yield non-null members.
            var user = JsonConvert.DeserializeObject<OlxUser>(@"{""data"": {""id"": 42, ""name"": ""Petr"", ""has_phone"": true, ""is_business"": true,
                ""images"": [{}, {}], ""showroom_address"": {}, ""locations"": [], ""verification_status"": ""verified""}}");
            Assert.Equal(42, user.data.id);
            Assert.Equal("Petr", user.data.name);
            Assert.True(user.data.has_phone && user.data.is_business);
            Assert.Equal(2, user.data.images.Length);
            Assert.NotNull(user.data.showroom_address);
            Assert.Equal("verified", user.data.verification_status);
        }
    }
}
