using System.Reflection;
using LorvoRix.Modules.InfoPoint.Properties;
using Xunit;

namespace LorvoRix.Tests
{
    /// <summary>
    /// The fault code texts that the InfoPoint view shows through its LanguageConverter.
    /// </summary>
    public class InfoPointTests
    {
        [Fact]
        public void EveryFaultCodeNameHasItsTextInTheResourceFile()
        {
            PropertyInfo[] names = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static);
            int texts = 0;
            foreach (PropertyInfo name in names)
            {
                // Only string properties are texts; the generated class's ResourceManager and
                // Culture are static properties of other types and are skipped.
                if (name.PropertyType == typeof(string))
                {
                    Assert.False(string.IsNullOrEmpty((string)name.GetValue(null)), name.Name);
                    texts++;
                }
            }

            // Adding or removing a fault code text in the resource file changes this count.
            Assert.Equal(53, texts);
        }
    }
}
