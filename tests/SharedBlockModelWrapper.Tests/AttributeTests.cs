/*
 * Checks the managed attribute wrappers against the engine's native calls: attribute lists with
 * lookup, iteration and sorting, per-type null values, value text and comparison, and per-block
 * value lists. Each test creates native objects through NativeMethods constructors, wraps the
 * returned pointers, and disposes the wrappers with using at the end of the test.
 */
using System.Collections.Generic;
using SharedBlockModelManaged;
using Xunit;

namespace SharedBlockModelWrapper.Tests
{
    public unsafe class AttributeTests
    {
        /// <summary>
        /// Builds a list in the order zn, au, cu, which is the order the iteration and user-defined
        /// sort tests expect back. Each Attr is disposed right after Add, so the list must not
        /// depend on that wrapper staying alive.
        /// </summary>
        private static AttrList ZnAuCu()
        {
            var list = new AttrList(NativeMethods.AttrList_new());
            foreach (string name in new[] { "zn", "au", "cu" })
            {
                using var attr = new Attr(NativeMethods.Attr_new(name, (int)TrueValueType.True_Type_DOUBLE));
                list.Add(attr);
            }
            return list;
        }

        /// <summary>
        /// Names are read through the native pointer, so the assertions check what the engine
        /// holds.
        /// </summary>
        private static List<string> Names(IEnumerable<Attr> attrs)
        {
            var names = new List<string>();
            foreach (Attr attr in attrs)
            {
                names.Add(NativeMethods.Attr_Name(attr._ptr));
            }
            return names;
        }

        [Fact]
        public void ListAnswersCopiesByNameAndPosition()
        {
            using AttrList list = ZnAuCu();
            using Attr au = list.Get("au");
            using Attr second = list.Get(1);

            // AttributeCount is unsigned, so the expected value is 3u.
            Assert.Equal(3u, list.AttributeCount);
            Assert.Equal("au", NativeMethods.Attr_Name(au._ptr));
            Assert.Equal("au", NativeMethods.Attr_Name(second._ptr));
            // A lookup by name and a lookup by position return separate objects, even for the same
            // attribute.
            Assert.True(au._ptr != second._ptr);
            // An unknown name and an index one past the end both give null rather than throwing.
            Assert.Null(list.Get("ag"));
            Assert.Null(list.Get(3));
        }

        [Fact]
        public void IteratorWalksInOrderAndCannotBeReset()
        {
            using AttrList list = ZnAuCu();
            Assert.Equal(new[] { "zn", "au", "cu" }, Names(list));
            // The second walk gives the same order, so each foreach starts from a fresh
            // enumerator.
            Assert.Equal(new[] { "zn", "au", "cu" }, Names(list));

            IEnumerator<Attr> iterator = list.GetEnumerator();
            while (iterator.MoveNext())
            {
            }
            // Once MoveNext has returned false, Current still holds the last element.
            Assert.Equal("cu", NativeMethods.Attr_Name(iterator.Current._ptr));
            // Reset is not supported, so a new walk needs a new GetEnumerator call.
            Assert.Throws<System.NotSupportedException>(() => iterator.Reset());
        }

        [Fact]
        public void SortedListIsAlphabeticalUnlessUserDefined()
        {
            using AttrList list = ZnAuCu();
            using AttrList alphabetical = list.GetSortedList();
            using AttrList userDefined = list.GetSortedList((int)AttSortTypeT.BM_SORT_ATTS_USER_DEFINED);

            // With no argument the sort is alphabetical, while the user-defined sort keeps
            // insertion order.
            Assert.Equal(new[] { "au", "cu", "zn" }, Names(alphabetical));
            Assert.Equal(new[] { "zn", "au", "cu" }, Names(userDefined));
        }

        [Fact]
        public void AttributeAllowsNullOnlyForTheTypeItWasSetFor()
        {
            using var au = new Attr(NativeMethods.Attr_new("au", (int)TrueValueType.True_Type_DOUBLE));
            // A new attribute allows no null until SetNullValue is called.
            Assert.False(au.AllowsNull());
            au.SetNullValue(TrueValueType.True_Type_DOUBLE, -99);

            Assert.True(au.AllowsNull());
            // The overload without a type answers true once any null is set, but the typed
            // overload only checks the type that was set.
            Assert.True(au.AllowsNull(TrueValueType.True_Type_DOUBLE));
            Assert.False(au.AllowsNull(TrueValueType.True_Type_INT));
        }

        [Fact]
        public void ValuesGiveStringsAndCompareToTheirDecimals()
        {
            using var number = new AttrValue(NativeMethods.AttrValue_new(1.23456));
            using var text = new AttrValue(NativeMethods.AttrValue_new("ox"));
            using var a = new AttrValue(NativeMethods.AttrValue_new(1.234));
            using var b = new AttrValue(NativeMethods.AttrValue_new(1.2341));

            Assert.Equal("1.23456", number.GetString());
            // With a precision of 2, 1.23456 becomes "1.23", while text ignores the precision.
            Assert.Equal("1.23", number.GetString(2));
            Assert.Equal("ox", text.GetString(2));
            Assert.True(a.LessThan(b) && a.NotEqualTo(b) && a.LessThanOrEqual(b) && b.GreaterThan(a));
            // At full precision 1.234 and 1.2341 differ, but at 2 decimals both are 1.23, so they
            // compare equal and neither is less or greater.
            Assert.True(a.EqualTo(b, 2) && a.GreaterThanOrEqual(b, 2) && !a.LessThan(b, 2) && !b.GreaterThan(a, 2));
        }

        [Fact]
        public void ValueListAnswersTheValueSetOrTheAttributesNullValue()
        {
            using var au = new Attr(NativeMethods.Attr_new("au", (int)TrueValueType.True_Type_DOUBLE));
            using var block7 = new Index(NativeMethods.Index_new(7));
            using var block8 = new Index(NativeMethods.Index_new(8));
            using var values = new AttrValueList(NativeMethods.AttrValueList_new());
            using var grade = new AttrValue(NativeMethods.AttrValue_new(1.5));
            NativeMethods.AttrValueList_Set(values._ptr, au._ptr, block7._ptr, grade._ptr);

            Assert.Equal("1.5", values.Get(au, block7).GetString());
            // Block 8 has no value and au has no null value yet, so Get gives null.
            Assert.Null(values.Get(au, block8));
            au.SetNullValue(TrueValueType.True_Type_DOUBLE, -99);
            // Once a null value of -99 is set, an unset block answers it; passing false turns that
            // fallback off and gives null again.
            Assert.Equal("-99", values.Get(au, block8).GetString());
            Assert.Null(values.Get(au, block8, false));
        }
    }
}
