// A stand-in for the native block-model engine, not rebuilt: the functions through which the
// wrapper reaches the engine's objects. It keeps what its answers need and answers from that; it
// computes no geometry, grades, tonnages or file formats, and an argument that no answer needs is
// taken and has no effect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using SharedBlockModel;

public static unsafe class Module1
{
    public static void* @new(ulong size)
    {
        return NativeMemory.Alloc((nuint)size);
    }

    public static void* @new(int size)
    {
        return @new((ulong)size);
    }

    public static void delete(void* p)
    {
        NativeMemory.Free(p);
    }

    // Host-service proxies.

    public static T* NewProxy<T>(T* proxy, object host) where T : unmanaged
    {
        *(IntPtr*)proxy = GCHandle.ToIntPtr(GCHandle.Alloc(host));
        return proxy;
    }

    public static void DeleteProxy<T>(T* proxy) where T : unmanaged
    {
        GCHandle.FromIntPtr(*(IntPtr*)proxy).Free();
    }

    /// <summary>The host object that a proxy stands for.</summary>
    public static object ProxyHost(void* proxy)
    {
        return GCHandle.FromIntPtr(*(IntPtr*)proxy).Target;
    }

    /// <summary>
    /// Creates the file, empty, unless the model or name is missing, the type is INVALID, or the
    /// file exists and the save is not forced.
    /// </summary>
    public static bool SaveModel(Model3 model, string modelName, BmSaveModelType outputType, bool forceSave,
        bool quietly, string description)
    {
        if (model == null || string.IsNullOrEmpty(modelName) || outputType == BmSaveModelType.INVALID
            || (File.Exists(modelName) && !forceSave))
        {
            return false;
        }
        File.Create(modelName).Dispose();
        return true;
    }

    // Constraint queue: counts its constraints.

    public static ConstraintQueue* cvs(ConstraintQueue* queue)
    {
        *queue = default;
        return queue;
    }

    public static void dik(ConstraintQueue* queue)
    {
    }

    public static void dis(ConstraintQueue* queue, bool keepBlocks)
    {
    }

    public static void div(ConstraintQueue* queue, bool above, double x, double y, double z, double d)
    {
        queue->Count++;
    }

    public static void div(ConstraintQueue* queue, bool above, SharedUtilities.AxisT axis, double value)
    {
        queue->Count++;
    }

    public static void AddDTMConstraint(ConstraintQueue* queue, bool above, string location, string idRange,
        string objectId, string trisolId)
    {
        queue->Count++;
    }

    public static void AddSolidConstraint(ConstraintQueue* queue, bool inside, string location, string idRange,
        string objectId, string trisolId)
    {
        queue->Count++;
    }

    public static void AddExtendedStringConstraint(ConstraintQueue* queue, bool inside, string location,
        SharedUtilities.AxisT axis, string idRange, string objectId, string trisolId, string lowBound,
        string highBound)
    {
        queue->Count++;
    }

    public static Image3 CreateConstraint(ConstraintQueue* queue, Model3 model, string name)
    {
        return model == null || queue->Count == 0 ? null : new Image3();
    }

    // Reblock: valid with an attribute and an output type other than INVALID.

    public static global::BlockModelReblock* BlockModelReblock__(global::BlockModelReblock* reblock)
    {
        *reblock = default;
        return reblock;
    }

    public static void dkh(global::BlockModelReblock* reblock)
    {
    }

    public static void djn(global::BlockModelReblock* reblock, BmSaveModelType modelType)
    {
        reblock->OutputType = modelType;
    }

    public static BmSaveModelType djo(global::BlockModelReblock* reblock)
    {
        return reblock->OutputType;
    }

    public static void djr(global::BlockModelReblock* reblock, BmRptType reportType)
    {
    }

    public static void AddAttribute(global::BlockModelReblock* reblock, string name, int weightBy,
        string densityValue, int average, double replacement, double densityReplacement, string heading)
    {
        reblock->AttributeCount++;
    }

    public static void dka(global::BlockModelReblock* reblock, ConstraintQueue* queue)
    {
    }

    public static bool dkb(global::BlockModelReblock* reblock)
    {
        return reblock->AttributeCount > 0 && reblock->OutputType != BmSaveModelType.INVALID;
    }

    // Report parameters: valid with an attribute, and with a grouping where an attribute averages.

    public static global::BlockModelReportParameters* BlockModelReportParameters__(
        global::BlockModelReportParameters* parameters)
    {
        *parameters = default;
        return parameters;
    }

    public static void dih(global::BlockModelReportParameters* parameters)
    {
    }

    public static void dhn(global::BlockModelReportParameters* parameters, BmRptType reportType)
    {
    }

    public static void dhz(global::BlockModelReportParameters* parameters, bool dratatoIK)
    {
    }

    public static void die(global::BlockModelReportParameters* parameters, ConstraintQueue* queue)
    {
    }

    private static void AddAttribute(global::BlockModelReportParameters* parameters, int average)
    {
        parameters->AttributeCount++;
        // Calculations 0 to 3 are averages.
        parameters->Averaged |= average >= 0 && average <= 3;
    }

    public static void AddReportAttribute(global::BlockModelReportParameters* parameters, string name, int weight,
        string densityValue, int average, double replacement, double densityReplacement, bool option)
    {
        AddAttribute(parameters, average);
    }

    public static void AddCalculatedReportAttribute(global::BlockModelReportParameters* parameters, string name,
        string expression, bool option)
    {
        AddAttribute(parameters, -1);
    }

    public static void AddReportIKAttribute(global::BlockModelReportParameters* parameters, string name,
        double lowCutoff, double highCutoff, int average, bool option)
    {
        AddAttribute(parameters, average);
    }

    public static void AddMultiPercentageReportAttribute(global::BlockModelReportParameters* parameters,
        string category, string columnLabel, string gradeAttribute, int average)
    {
        AddAttribute(parameters, average);
    }

    public static void SetSolidGeometryGrouping(global::BlockModelReportParameters* parameters, string fileName,
        string objectRange, bool usePartialPercentages, int precision, string label)
    {
        parameters->Grouped = true;
    }

    public static void SetStringGeometryGrouping(global::BlockModelReportParameters* parameters, string fileName,
        string stringRange, SharedUtilities.AxisT direction, string lowBound, string highBound,
        bool usePartialPercentages, int precision, string label)
    {
        parameters->Grouped = true;
    }

    public static void SetBetweenDTMGeometryGrouping(global::BlockModelReportParameters* parameters,
        string topFile, int topObjectNumber, int topTrisolationNumber, string bottomFile, int botObjectNumber,
        int botTrisolationNumber, string boundaryStringFile, string boundaryStringRange,
        bool usePartialPercentages, int precision, string label)
    {
        parameters->Grouped = true;
    }

    public static bool dif(global::BlockModelReportParameters* parameters)
    {
        return parameters->AttributeCount > 0 && (!parameters->Averaged || parameters->Grouped);
    }

    // Report: generated (0) when its parameters validate.

    public static global::BlockModelReport* BlockModelReport__(global::BlockModelReport* report,
        global::BlockModelReportParameters* parameters)
    {
        report->Parameters = parameters;
        return report;
    }

    public static void BlockModelReport_destructor(global::BlockModelReport* report)
    {
        // The report owns nothing here: its parameters belong to their own wrapper.
    }

    public static int GenerateReport(global::BlockModelReport* report)
    {
        return dif(report->Parameters) ? 0 : 1;
    }

    // Report elements.

    /// <summary>
    /// Makes an element as the engine would hand it over; strings[i] holds attribute i's strings
    /// with their weighting.
    /// </summary>
    public static global::BmRptElem* NewBmRptElem(int type, bool stringGroup, double tonnage, double volume,
        double[] numbers, string[] texts, Dictionary<string, double>[] strings)
    {
        var elem = (global::BmRptElem*)@new(sizeof(global::BmRptElem));
        *elem = new global::BmRptElem { Type = type, StringGroup = stringGroup, Tonnage = tonnage, Volume = volume };
        var data = new BmRptElemData { Numbers = numbers, Texts = texts, Strings = strings };
        elem->Data = GCHandle.ToIntPtr(GCHandle.Alloc(data));
        return elem;
    }

    /// <summary>
    /// The element's data for an attribute's own column (heading ""); null for any other column.
    /// </summary>
    private static BmRptElemData Data(global::BmRptElem* elem, string heading)
    {
        return heading == "" ? (BmRptElemData)GCHandle.FromIntPtr(elem->Data).Target : null;
    }

    public static void dgv(global::BmRptElem* elem, double low, double high)
    {
        if (elem->StringGroup)
        {
            elem->RangeLow = low;
            elem->RangeHigh = high;
        }
    }

    // RPT_ELEM_TYPE_ROW is 2 and RPT_ELEM_TYPE_GROUP 1.

    public static bool dgy(global::BmRptElem* elem)
    {
        return elem->Type == 2;
    }

    public static bool dgz(global::BmRptElem* elem)
    {
        return elem->Type == 1;
    }

    public static double dhc(global::BmRptElem* elem)
    {
        return elem->Tonnage;
    }

    public static double dhd(global::BmRptElem* elem)
    {
        return elem->Volume;
    }

    public static string GetStringAttributeValue(global::BmRptElem* elem,
        global::BlockModelReportParameters* parameters, ulong attIndex, string heading)
    {
        return Data(elem, heading)?.Texts[attIndex];
    }

    public static double GetAttributeValue(global::BmRptElem* elem, global::BlockModelReportParameters* parameters,
        ulong attIndex, string heading)
    {
        return Data(elem, heading)?.Numbers[attIndex] ?? 0.0;
    }

    public static List<string> GetStringList(global::BmRptElem* elem, ulong attIndex, string heading)
    {
        var strings = Data(elem, heading)?.Strings[attIndex];
        return strings == null ? new List<string>() : new List<string>(strings.Keys);
    }

    public static double GetStringWeighting(global::BmRptElem* elem, ulong attIndex, string @string, string heading)
    {
        var strings = Data(elem, heading)?.Strings[attIndex];
        return strings != null && strings.TryGetValue(@string, out double weighting) ? weighting : 0.0;
    }

    // CSV export settings: plain fields, valid unless the coordinate decimals are negative.

    public static void SetExportAttributes(ExportCSV* export, BmExportCSVAttType exportType)
    {
        export->AttributeType = exportType;
    }

    public static void SetExportAttributeHeaders(ExportCSV* export, bool attHeaders)
    {
        export->AttributeHeaders = attHeaders;
    }

    public static void SetExportBlockVolume(ExportCSV* export, bool volume)
    {
        export->BlockVolume = volume;
    }

    public static void SetCoordinateDecimals(ExportCSV* export, int decimals)
    {
        export->CoordinateDecimals = decimals;
    }

    public static void SetExportBlockSize(ExportCSV* export, BmExportCSVCentType centroidType, bool exportBlockSize)
    {
        export->CentroidType = centroidType;
        export->BlockSize = exportBlockSize;
    }

    public static void SetConstraints(ExportCSV* export, ConstraintQueue* queue)
    {
    }

    public static bool Validate(ExportCSV* export)
    {
        return export->CoordinateDecimals >= 0;
    }
}
