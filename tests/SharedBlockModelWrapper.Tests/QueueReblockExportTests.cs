/*
 * Exercises the constraint queue, reblock and CSV export wrappers. Constraints queued through the
 * wrapper are counted in the native struct and turned into a constraint image for a model. Reblock
 * and export settings are read back from the native side and checked with their validate methods.
 */
using SharedBlockModelManaged;
using SharedUtilitiesManaged;
using Xunit;

namespace SharedBlockModelWrapper.Tests
{
    public unsafe class QueueReblockExportTests
    {
        [Fact]
        public void QueueOfConstraintsCreatesAConstraintImage()
        {
            using var queue = new ConstraintQueue();
            queue.AddPlaneConstraint(true, AxisT.Z, 250);
            queue.AddDTMConstraint(true, "topo.dtm");
            queue.AddSolidConstraint(false, "pit.dtm", "1");
            queue.AddExtendedStringConstraint(true, "lease.str", AxisT.Y);
            // Keeping partial blocks is a setting rather than a constraint, so the count stays at
            // the four constraints added.
            queue.SetKeepBlocksPartiallyInside(true);

            Assert.Equal(4, queue._ptr->Count);
            Assert.NotNull(queue.CreateConstraint(new Model3()));
        }

        [Fact]
        public void EmptyQueueOrMissingModelCreatesNoConstraint()
        {
            using var queue = new ConstraintQueue();
            // An empty queue gives no constraint image, even with a model.
            Assert.Null(queue.CreateConstraint(new Model3()));
            queue.AddPlaneConstraint(false, 0, 0, 1, -100);
            // With a constraint queued but no model, the result is null as well.
            Assert.Null(queue.CreateConstraint(null, "pit"));
        }

        [Fact]
        public void ReblockKeepsItsOutputTypeAndValidatesWithAnAttributeAndAValidType()
        {
            using var reblock = new BlockModelReblock();
            using var queue = new ConstraintQueue();
            reblock.SetReportType(BmRptType.RPT_TYPE_REBLOCK);
            reblock.SetConstraints(queue);
            reblock.SetOutputType(BmSaveModelType.CSV);

            Assert.Equal(BmSaveModelType.CSV, reblock.GetOutputType());
            // Output type and constraints alone do not validate. One attribute makes validation
            // pass, and the INVALID output type makes it fail again.
            Assert.False(reblock.validate());
            reblock.AddAttribute("au");
            Assert.True(reblock.validate());
            reblock.SetOutputType(BmSaveModelType.INVALID);
            Assert.False(reblock.validate());
        }

        [Fact]
        public void ExportSettingsReachTheHostsObject()
        {
            // The native struct lives on the stack and is passed by address, so the wrapper writes
            // straight into it. It must stay in scope for as long as the wrapper is used.
            SharedBlockModel.ExportCSV native = default;
            using var export = new ExportCSV(&native);
            export.SetExportAttributes(BmExportCSVAttType.EXPORT_CSV_ATT_NONE);
            export.SetExportAttributeHeaders(true);
            export.SetExportBlockVolume(true);
            export.SetCoordinateDecimals(2);
            // Passing a centroid type together with true sets both CentroidType and BlockSize.
            export.SetExportBlockSize(BmExportCSVCentType.EXPORT_CSV_CENT_MAX_RES, true);

            Assert.Equal(SharedBlockModel.BmExportCSVAttType.EXPORT_CSV_ATT_NONE, native.AttributeType);
            Assert.True(native.AttributeHeaders && native.BlockVolume && native.BlockSize);
            Assert.Equal(2, native.CoordinateDecimals);
            Assert.Equal(SharedBlockModel.BmExportCSVCentType.EXPORT_CSV_CENT_MAX_RES, native.CentroidType);
            Assert.True(export.Validate());

            // Without the flag, BlockSize goes back to false.
            export.SetExportBlockSize(BmExportCSVCentType.EXPORT_CSV_CENT_EXISTING);
            Assert.False(native.BlockSize);
            export.SetCoordinateDecimals(-1);
            // Negative coordinate decimals make Validate fail.
            Assert.False(export.Validate());
        }
    }
}
