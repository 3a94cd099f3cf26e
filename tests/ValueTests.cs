/*
 * Checks Complex arithmetic, text and array helpers, and the three-byte Bits24 value with its
 * indexer and conversions.
 */
using System;
using System.Globalization;
using Xunit;

namespace DataTypes.Tests
{
    public class ValueTests
    {
        [Fact]
        public void ComplexArithmetic()
        {
            // (1 + 2i)(3 + 4i) = 3 + 4i + 6i − 8 = −5 + 10i; dividing gives (11 + 2i) / 25 = 0.44
            // + 0.08i, checked to 12 places.
            Complex product = Complex.Multiply(new Complex(1, 2), new Complex(3, 4));
            Complex quotient = Complex.Divide(new Complex(1, 2), new Complex(3, 4));
            Complex value = new Complex(3, 4);
            // Subtract and Add change value in place: 3 + 4i minus 1 is 2 + 4i, and adding 1 − 4i
            // gives 3 + 0i.
            value.Subtract(1);
            value.Add(new Complex(1, -4));

            Assert.Equal(-5, product.I);
            Assert.Equal(10, product.Q);
            Assert.Equal(0.44, quotient.I, 12);
            Assert.Equal(0.08, quotient.Q, 12);
            Assert.Equal(3, value.I);
            Assert.Equal(0, value.Q);
            Assert.Equal(5, new Complex(3, 4).Mag());
            Assert.Equal(Math.PI / 2, new Complex(0, 1).Phase());
        }

        [Fact]
        public void ComplexText()
        {
            Assert.Equal("1.5", new Complex(1.5, 0).ToString());
            Assert.Equal("1 + 2j", new Complex(1, 2).ToString());
            Assert.Equal("1 - 2j", new Complex(1, -2).ToString());
            Complex formatted = new Complex(1.5, -0.25, "F2", CultureInfo.InvariantCulture);
            Assert.Equal("1.50", formatted.IValueString);
            Assert.Equal("-0.25", formatted.QValueString);
            Assert.Equal("-2", new Complex(3, -2).QValueString);
            Assert.Equal("3", new Complex(new Complex(3, -2)).IValueString);
        }

        [Fact]
        public void ComplexArrays()
        {
            Complex[] data = Complex.CreateArray(new double[] { 3, 0 }, new double[] { 4, -2 });

            Assert.Equal(new double[] { 5, 2 }, Complex.MagData(data));
            Assert.Equal(new double[] { 4, -2 }, Complex.QData(data));
        }

        [Fact]
        public void Bits24KeepsThreeBytes()
        {
            // 66051 = 1·65536 + 2·256 + 3, so index 0 is the lowest byte. Clearing index 2 leaves
            // 2·256 + 3 = 515, and -1 keeps its low 24 bits, 16777215.
            Bits24 bits = 66051;
            Assert.Equal(3, bits[0]);
            Assert.Equal(2, bits[1]);
            Assert.Equal(1, bits[2]);

            bits[2] = 0;
            Assert.Equal(515, (int)bits);
            Assert.Equal(16777215, (int)(Bits24)(-1));
            // Any index past 2 throws on both read and write.
            Assert.Throws<Exception>(() => bits[3]);
            Assert.Throws<Exception>(() => bits[3] = 1);
        }
    }
}
