/*
 * Checks report parameters, report generation, and the report elements and columns read from the
 * engine. Parameters are validated against the kinds of attribute they hold and against whether a
 * grouping is set. Elements are built natively through Module1.NewBmRptElem with per-attribute
 * numbers, texts and weighted strings, then read back through the BmRptElem wrapper.
 */
using System.Collections.Generic;
using SharedBlockModelManaged;
using Xunit;

namespace SharedBlockModelWrapper.Tests
{
    public unsafe class ReportTests
    {
        [Fact]
        public void AverageAttributeNeedsAGroupingBeforeTheReportGenerates()
        {
            using var parameters = new BlockModelReportParameters();
            // The report sees changes made to the parameters after it was built, because
            // GenerateReport changes its answer once a grouping is added.
            using var report = new BlockModelReport(parameters);
            parameters.AddReportAttribute("au");
            Assert.False(parameters.Validate());
            // A failed generation returns non-zero, and success returns 0.
            Assert.NotEqual(0, report.GenerateReport());

            parameters.SetSolidGeometryGrouping("pit.dtm", "1");
            Assert.True(parameters.Validate());
            Assert.Equal(0, report.GenerateReport());
        }

        [Fact]
        public void AggregateAttributeAloneIsValid()
        {
            using var parameters = new BlockModelReportParameters();
            Assert.False(parameters.Validate());
            // An aggregate weighted by mass, with density as the weighting attribute, is valid
            // without any grouping.
            parameters.AddReportAttribute("cu", BmReportAttributeWeight.WEIGHT_MASS, "density",
                BmReportAttributeCalculation.CALCULATION_AGGREGATE);
            Assert.True(parameters.Validate());
        }

        [Fact]
        public void OtherAttributesAndGroupingsReachTheEngine()
        {
            using var parameters = new BlockModelReportParameters();
            parameters.AddCalculatedReportAttribute("auEq", "au+cu");
            parameters.AddMultiPercentageReportAttribute("rock", "ox", "au",
                BmReportAttributeCalculation.CALCULATION_FREQUENCY);
            // Calculated and multi-percentage attributes validate with no grouping, but adding an
            // IK attribute makes validation fail until a string geometry grouping is set.
            Assert.True(parameters.Validate());
            parameters.AddReportIKAttribute("au", 0.5, 2.0);
            Assert.Equal(3, parameters._ptr->AttributeCount);
            Assert.False(parameters.Validate());
            parameters.SetStringGeometryGrouping("benches.str", "1,10", SharedUtilities.AxisT.Z, "0", "100");
            Assert.True(parameters.Validate());

            using var between = new BlockModelReportParameters();
            between.SetBetweenDTMGeometryGrouping("top.dtm", 1, 1, "bottom.dtm", 1, 1, "lease.str", "1");
            // A between-DTM grouping on its own sets the native Grouped flag.
            Assert.True(between._ptr->Grouped);
        }

        [Fact]
        public void RowAnswersTheEnginesDataForAnAttribute()
        {
            // These are the weights of the named strings for attribute index 0.
            var strings = new Dictionary<string, double> { ["ox"] = 0.75, ["fr"] = 0.25 };
            using var parameters = new BlockModelReportParameters();
            // This builds a row element that is not a string group, with tonnage 2.5, volume 1.0
            // and one attribute.
            using var row = new BmRptElem(Module1.NewBmRptElem((int)BmRptElemType.RPT_ELEM_TYPE_ROW, false, 2.5, 1.0,
                new[] { 1.25 }, new[] { "ox" }, new[] { strings }));

            Assert.True(row.IsRowData);
            Assert.False(row.IsGroup);
            Assert.Equal(2.5, row.TotalTonnage);
            Assert.Equal(1.0, row.TotalVolume);
            Assert.Equal(1.25, row.GetAttributeValue(parameters, 0));
            Assert.Equal("ox", row.GetStringAttributeValue(parameters, 0));
            // The names are expected in the order they were added, ox and then fr.
            Assert.Equal(new[] { "ox", "fr" }, row.GetStringList(0));
            Assert.Equal(0.25, row.GetStringWeighting(0, "fr"));
        }

        [Fact]
        public void GroupRangeIsKeptOnAStringGroupOnly()
        {
            // These elements are not disposed here. A new wrapper is made over the same pointer
            // for each call, and the ranges are read straight from the native struct.
            global::BmRptElem* group = Module1.NewBmRptElem((int)BmRptElemType.RPT_ELEM_TYPE_GROUP, true, 0, 0,
                new double[0], new string[0], new Dictionary<string, double>[0]);
            global::BmRptElem* row = Module1.NewBmRptElem((int)BmRptElemType.RPT_ELEM_TYPE_ROW, false, 0, 0,
                new double[0], new string[0], new Dictionary<string, double>[0]);
            new BmRptElem(group).SetGroupRange(10, 20);
            // On a row that is not a string group, SetGroupRange has no effect, so the range stays
            // at zero.
            new BmRptElem(row).SetGroupRange(10, 20);

            Assert.True(new BmRptElem(group).IsGroup);
            Assert.Equal((10.0, 20.0), (group->RangeLow, group->RangeHigh));
            Assert.Equal((0.0, 0.0), (row->RangeLow, row->RangeHigh));
        }

        [Fact]
        public void ColumnsReadTheEnginesVolume()
        {
            // Numeric and string columns both read Volume from the same native struct type, passed
            // by the address of a local.
            var numeric = new global::BmRptOutputColumn { Volume = 3.5 };
            var text = new global::BmRptOutputColumn { Volume = 1.5 };
            Assert.Equal(3.5, new BmRptOutputNumericColumn(&numeric).Volume);
            Assert.Equal(1.5, new BmRptOutputStringColumn(&text).Volume);
        }
    }
}
