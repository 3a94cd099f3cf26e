/*
 * Checks for each record type that its copy constructor copies every public property. A source is
 * built through the other constructor and every property is then overwritten with a distinct
 * value; each must read the same on the copy.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace DataTypes.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Makes a value of the given type from n, so different n give different values; types
        /// other than string and DateTime go through Convert.ChangeType.
        /// </summary>
        private static object Sample(Type type, int n)
        {
            if (type == typeof(string)) return "text" + n;
            if (type == typeof(DateTime)) return new DateTime(2020, 1, 1).AddDays(n);
            return Convert.ChangeType(n, type);
        }

        [Theory]
        [InlineData(typeof(Order))]
        [InlineData(typeof(OrderProducts))]
        [InlineData(typeof(Payment))]
        [InlineData(typeof(Product))]
        [InlineData(typeof(Inventory))]
        [InlineData(typeof(Statistic))]
        [InlineData(typeof(Store))]
        [InlineData(typeof(Supplier))]
        [InlineData(typeof(User))]
        public void CopyConstructorCopiesEveryField(Type type)
        {
            // Picks the first constructor with no parameter of the record's own type, which
            // excludes the copy constructor.
            ConstructorInfo fromFields = type.GetConstructors().First(c => c.GetParameters().All(p => p.ParameterType != type));
            object source = fromFields.Invoke(fromFields.GetParameters().Select((p, i) => Sample(p.ParameterType, i + 1)).ToArray());
            PropertyInfo[] properties = type.GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                properties[i].SetValue(source, Sample(properties[i].PropertyType, 100 + i));
            }

            object copy = type.GetConstructor(new[] { type }).Invoke(new[] { source });

            foreach (PropertyInfo property in properties)
            {
                Assert.Equal(property.GetValue(source), property.GetValue(copy));
            }
        }
    }
}
