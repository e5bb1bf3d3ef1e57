/*
 * Drives the wrapper as a console host. Each job builds wrapper objects over native handles made
 * by Module1 or NativeMethods, or over structs on its own stack, calls setters and queries, and
 * prints the answers, often beside native fields read directly. The jobs share no state, and only
 * HostServices registers host services and starts plugins. Using declarations release objects in
 * reverse order, so a wrapper pointing at another's native data is declared after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SharedBlockModelManaged;
using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper.Example
{
    /// <summary>
    /// Plays the host: registers its services with the engine, makes through the engine stand-in
    /// what the engine would hand over, runs every job and prints one labelled line for each.
    /// </summary>
    public static unsafe class Program
    {
        public static void Main()
        {
            HostServices();
            SaveModels();
            ConstraintQueues();
            Reports();
            ReportRows();
            Reblocking();
            CsvExport();
            AttributeLists();
            AttributeValues();
        }

        /// <summary>
        /// The engine holds the host's proxy, and the proxy still holds the host.
        /// </summary>
        private static bool HoldsLiveProxy(void* registered, void* proxy, object host)
        {
            // Because of &&, ProxyHost runs only when the engine holds the host's own proxy; it
            // reads the GCHandle in the proxy's first pointer-sized word, and that handle's Target
            // must be this same host object.
            return registered == proxy && Module1.ProxyHost(proxy) == host;
        }

        private static void HostServices()
        {
            var model = new ModelHost();
            var ui = new UIHost();
            var utilities = new UtilitiesHost();
            BlockModelling.EnsurePluginsLoaded();
            BlockModelling.InitPlugins();
            BlockModelling.SetBlockModelWrapper(model);
            BlockModelling.SetAppUtils(ui);
            BlockModelling.SetSharedUtilitiesWrapper(utilities);
            bool live = HoldsLiveProxy(NativeMethods.bmGetBlockModelWrapper(), model.GetProxy(), model)
                && HoldsLiveProxy(NativeMethods.bmGetAppUtils(), ui.GetProxy(), ui)
                && HoldsLiveProxy(NativeMethods.bmGetAppUtilitiesWrapper(), utilities.GetProxy(), utilities);
            // Each host appears twice, so each Dispose runs a second time on a disposed host; the
            // print then reports whether the model's proxy is null.
            foreach (IDisposable host in new IDisposable[] { model, ui, utilities, model, ui, utilities })
            {
                host.Dispose();
            }
            Console.WriteLine($"hosts: engine holds the three live proxies: {live}; plugins started: "
                + $"{NativeMethods.bmPluginsStarted() == 1}; disposed twice, proxies released: {model.GetProxy() == null}");
        }

        private static void SaveModels()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "pit.mdl");
            var model = new Model3();
            // The saves run left to right and build on each other: the first, unforced, creates
            // the file, the second meets it, the third forces, and the fourth has an empty name.
            // Module1.SaveModel's checks answer true, false (if unforced by default), true and
            // false.
            Console.WriteLine($"save model: new file {BlockModelling.SaveModel(model, file, BmSaveModelType.BMC_STREAM, false, false, "")}, "
                + $"again {BlockModelling.SaveModel(model, file, BmSaveModelType.BMC_STREAM)}, "
                + $"forced {BlockModelling.SaveModel(model, file, BmSaveModelType.BMC_STREAM, true)}, "
                + $"empty name {BlockModelling.SaveModel(model, "", BmSaveModelType.BMC_STREAM)}");
            Directory.Delete(folder, true);
        }

        private static void ConstraintQueues()
        {
            using var queue = new ConstraintQueue();
            using var empty = new ConstraintQueue();
            // Module1's five add functions each raise the native Count by one, while its dis,
            // taking keepBlocks, leaves Count alone, so Count prints 5 when these calls reach
            // them.
            queue.AddPlaneConstraint(true, 0, 0, 1, -100);
            queue.AddPlaneConstraint(false, AxisT.Z, 250);
            queue.AddDTMConstraint(true, "topo.dtm");
            queue.AddSolidConstraint(true, "pit.dtm", "1");
            queue.AddExtendedStringConstraint(false, "lease.str", AxisT.Z);
            queue.SetKeepBlocksPartiallyInside(true);
            // Module1.CreateConstraint gives null for a null model or a zero Count, as the empty
            // queue shows; ?. and ?? print that as null.
            Image3 image = queue.CreateConstraint(new Model3());
            Console.WriteLine($"constraint queue: {queue._ptr->Count} constraints give {image?.GetType().Name ?? "null"}, "
                + $"an empty queue gives {empty.CreateConstraint(new Model3())?.GetType().Name ?? "null"}");
        }

        private static void Reports()
        {
            using var parameters = new BlockModelReportParameters();
            parameters.AddReportAttribute("au");
            // BlockModelReport__ keeps only a pointer to the parameters, and GenerateReport reads
            // them when called, so the grouping set after construction still counts; declared
            // after its parameters, the report is disposed first.
            using var report = new BlockModelReport(parameters);
            bool validBefore = parameters.Validate();
            // Module1.dif needs an attribute and, once any attribute averages (calculation 0 to
            // 3), a grouping; GenerateReport gives 0 when that holds, else 1. If au's default
            // calculation averages, this gives false and 1 now, then true and 0 after the solid
            // grouping.
            int generatedBefore = report.GenerateReport();
            parameters.SetSolidGeometryGrouping("pit.dtm", "1");
            Console.WriteLine($"report: average without grouping valid {validBefore}, generate {generatedBefore}; "
                + $"with solid grouping valid {parameters.Validate()}, generate {report.GenerateReport()}");

            using var aggregate = new BlockModelReportParameters();
            // Without a grouping this is valid only if the aggregate calculation's value lies
            // outside 0 to 3.
            aggregate.AddReportAttribute("cu", BmReportAttributeWeight.WEIGHT_MASS, "density",
                BmReportAttributeCalculation.CALCULATION_AGGREGATE);
            Console.WriteLine($"report: aggregate only, no grouping, valid {aggregate.Validate()}");

            using var queue = new ConstraintQueue();
            using var others = new BlockModelReportParameters();
            // The three adds make AttributeCount 3. The calculated attribute passes -1, so it
            // never marks the parameters as averaged. Either grouping sets Grouped, after which
            // validity no longer depends on averaging.
            others.AddCalculatedReportAttribute("auEq", "au+cu");
            others.AddReportIKAttribute("au", 0.5, 2.0);
            others.AddMultiPercentageReportAttribute("rock", "ox", "au");
            others.SetStringGeometryGrouping("benches.str", "1,10", SharedUtilities.AxisT.Z, "0", "100");
            others.SetBetweenDTMGeometryGrouping("top.dtm", 1, 1, "bottom.dtm", 1, 1, "lease.str", "1");
            // Module1's dhz, die and dhn, which take these arguments, have empty bodies, so the
            // printed fields and validity stay as they are.
            others.SetDratatoIKMethod(true);
            others.SetConstraints(queue);
            others.SetReportType(BmRptType.RPT_TYPE_STANDARD_IK);
            Console.WriteLine($"report: calculated, IK and multi-percentage attributes held {others._ptr->AttributeCount}, "
                + $"grouped {others._ptr->Grouped}, valid {others.Validate()}");
        }

        private static void ReportRows()
        {
            var strings = new Dictionary<string, double> { ["ox"] = 0.75, ["fr"] = 0.25 };
            // Array index 0 is attribute 0: number 1.25, text ox, and weightings ox 0.75 and fr
            // 0.25, all kept through a GCHandle in the element's Data.
            global::BmRptElem* native = Module1.NewBmRptElem((int)BmRptElemType.RPT_ELEM_TYPE_ROW, false, 2.5, 1.0,
                new[] { 1.25 }, new[] { "ox" }, new[] { strings });
            using var parameters = new BlockModelReportParameters();
            using var row = new BmRptElem(native);
            // Module1 answers these only for an empty heading and ignores parameters. For an empty
            // heading this prints row true, group false, tonnage 2.5, volume 1, value 1.25, text
            // ox and fr 0.25.
            Console.WriteLine($"report row: row {row.IsRowData}, group {row.IsGroup}, tonnage {row.TotalTonnage}, "
                + $"volume {row.TotalVolume}, value {row.GetAttributeValue(parameters, 0)}, "
                + $"text {row.GetStringAttributeValue(parameters, 0)}, strings {string.Join(" ", row.GetStringList(0))}, "
                + $"weighting of fr {row.GetStringWeighting(0, "fr")}");

            global::BmRptElem* nativeGroup = Module1.NewBmRptElem((int)BmRptElemType.RPT_ELEM_TYPE_GROUP, true, 0, 0,
                new double[0], new string[0], new Dictionary<string, double>[0]);
            using var group = new BmRptElem(nativeGroup);
            // Module1.dgv sets the range only on a string group, so the group reads 10..20 and the
            // row keeps its starting zeros.
            group.SetGroupRange(10, 20);
            row.SetGroupRange(10, 20);
            Console.WriteLine($"report row: group range on a string group {nativeGroup->RangeLow}..{nativeGroup->RangeHigh}, "
                + $"on a row {native->RangeLow}..{native->RangeHigh}");

            // These structs are locals on this method's stack and the wrappers hold their
            // addresses, so neither wrapper may outlive this method.
            var numericColumn = new global::BmRptOutputColumn { Volume = 3.5 };
            var stringColumn = new global::BmRptOutputColumn { Volume = 1.5 };
            using var numeric = new BmRptOutputNumericColumn(&numericColumn);
            using var text = new BmRptOutputStringColumn(&stringColumn);
            Console.WriteLine($"report columns: numeric volume {numeric.Volume}, string volume {text.Volume}");
        }

        private static void Reblocking()
        {
            using var queue = new ConstraintQueue();
            using var reblock = new BlockModelReblock();
            reblock.SetOutputType(BmSaveModelType.CSV);
            BmSaveModelType outputType = reblock.GetOutputType();
            // Module1.dkb needs an attribute and an output type other than INVALID: false with no
            // attribute, true with au under CSV, and false after INVALID. djr and dka have empty
            // bodies.
            bool validBefore = reblock.validate();
            reblock.AddAttribute("au");
            bool validAfter = reblock.validate();
            reblock.SetReportType(BmRptType.RPT_TYPE_REBLOCK);
            reblock.SetConstraints(queue);
            reblock.SetOutputType(BmSaveModelType.INVALID);
            Console.WriteLine($"reblock: output type {outputType}, valid without attribute {validBefore}, "
                + $"with au {validAfter}, with INVALID output {reblock.validate()}");
        }

        private static void CsvExport()
        {
            // The wrapper writes through this zeroed struct's address, so the print reads the
            // plain fields directly.
            SharedBlockModel.ExportCSV native = default;
            using var queue = new ConstraintQueue();
            using var export = new ExportCSV(&native);
            export.SetExportAttributes(BmExportCSVAttType.EXPORT_CSV_ATT_LIST);
            export.SetExportAttributeHeaders(true);
            export.SetExportBlockVolume(true);
            export.SetCoordinateDecimals(3);
            export.SetExportBlockSize(BmExportCSVCentType.EXPORT_CSV_CENT_MAX_RES, true);
            // This second call, without the flag, overwrites both CentroidType and BlockSize, so
            // the print shows EXISTING and the flag's default.
            export.SetExportBlockSize(BmExportCSVCentType.EXPORT_CSV_CENT_EXISTING);
            export.SetConstraints(queue);
            // Module1.Validate rejects only negative decimals: 3 gives true here, and the -1 set
            // afterwards makes the second Validate false.
            bool valid = export.Validate();
            export.SetCoordinateDecimals(-1);
            Console.WriteLine($"csv export: {native.AttributeType}, headers {native.AttributeHeaders}, "
                + $"volume {native.BlockVolume}, centroid {native.CentroidType}, block size {native.BlockSize}, "
                + $"3 decimals valid {valid}, -1 decimals valid {export.Validate()}");
        }

        private static string Name(Attr attr)
        {
            return attr == null ? "null" : NativeMethods.Attr_Name(attr._ptr);
        }

        private static string Names(AttrList list)
        {
            var names = new List<string>();
            foreach (Attr attr in list)
            {
                names.Add(Name(attr));
            }
            return string.Join(" ", names);
        }

        private static void AttributeLists()
        {
            using var list = new AttrList(NativeMethods.AttrList_new());
            foreach (string name in new[] { "zn", "au", "cu" })
            {
                // Disposing each Attr at the end of its pass leaves the list intact, because
                // AttrList_Add stores its own copy, name included.
                using var attr = new Attr(NativeMethods.Attr_new(name, (int)TrueValueType.True_Type_DOUBLE));
                list.Add(attr);
            }
            using AttrList alphabetical = list.GetSortedList();
            using AttrList userDefined = list.GetSortedList((int)AttSortTypeT.BM_SORT_ATTS_USER_DEFINED);
            // With zn, au and cu added in that order: Get("au") and Get(1) give au, the count is
            // 3, foreach gives zn au cu, the sort gives au cu zn, user defined gives zn au cu, and
            // Get("ag") gives null.
            Console.WriteLine($"attribute list: Get(\"au\") {Name(list.Get("au"))}, Get(1) {Name(list.Get(1))}, "
                + $"count {list.AttributeCount}, foreach {Names(list)}, sorted {Names(alphabetical)}, "
                + $"user defined {Names(userDefined)}, Get(\"ag\") {Name(list.Get("ag"))}");

            using var au = new Attr(NativeMethods.Attr_new("au", (int)TrueValueType.True_Type_DOUBLE));
            // Attr_AllowsNull is true when a null is set and the type asked is True_Type_NULL or
            // the type the null was set for, so the INT query is true only if the null was set for
            // INT.
            au.SetNullValue(TrueValueType.True_Type_DOUBLE, -99);
            Console.WriteLine($"attribute: allows null {au.AllowsNull()}, allows an int null "
                + $"{au.AllowsNull(TrueValueType.True_Type_INT)}");
        }

        private static void AttributeValues()
        {
            using var number = new AttrValue(NativeMethods.AttrValue_new(1.23456));
            using var text = new AttrValue(NativeMethods.AttrValue_new("ox"));
            using var a = new AttrValue(NativeMethods.AttrValue_new(1.234));
            using var b = new AttrValue(NativeMethods.AttrValue_new(1.2341));
            // GetString gives general form for -1 and fixed decimals otherwise: 1.23456 or 1.23,
            // with ox unchanged. Compared exactly, 1.234 is below 1.2341, so not equal and less;
            // to 2 decimals both round to 1.23, so equal and not less.
            Console.WriteLine($"attribute values: {number.GetString()} and {number.GetString(2)}, {text.GetString()} "
                + $"and {text.GetString(2)}; 1.234 equals 1.2341 {a.EqualTo(b)}, to 2 decimals {a.EqualTo(b, 2)}, "
                + $"less than {a.LessThan(b)}, to 2 decimals {a.LessThan(b, 2)}");

            using var au = new Attr(NativeMethods.Attr_new("au", (int)TrueValueType.True_Type_DOUBLE));
            au.SetNullValue(TrueValueType.True_Type_DOUBLE, -99);
            using var block7 = new Index(NativeMethods.Index_new(7));
            using var block8 = new Index(NativeMethods.Index_new(8));
            using var values = new AttrValueList(NativeMethods.AttrValueList_new());
            using var grade = new AttrValue(NativeMethods.AttrValue_new(1.5));
            // AttrValueList_Set stores a copy keyed by attribute name and block number, so grade's
            // own disposal leaves the list's value intact.
            NativeMethods.AttrValueList_Set(values._ptr, au._ptr, block7._ptr, grade._ptr);
            using AttrValue atBlock8 = values.Get(au, block8, false);
            // Block 7 gives 1.5. Block 8 has no value set, so it gives au's dNull, -99, when the
            // null value is used, and null without it.
            Console.WriteLine($"attribute value list: au at block 7 {values.Get(au, block7).GetString()}, "
                + $"at block 8 {values.Get(au, block8).GetString()}, without null value {atBlock8?.GetString() ?? "null"}");
        }
    }
}
