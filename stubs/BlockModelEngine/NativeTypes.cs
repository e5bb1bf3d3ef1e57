// A stand-in for the native block-model engine, not rebuilt: its native objects, as unmanaged
// structs in the namespaces through which the wrapper reaches them. What an object keeps beyond
// plain numbers lives in a managed object that the struct holds through a GCHandle.
using System;

/// <summary>The engine's block model.</summary>
public class Model3
{
}

/// <summary>The engine's constraint image.</summary>
public class Image3
{
}

public struct BlockModelReblock
{
    public int AttributeCount;
    public SharedBlockModel.BmSaveModelType OutputType;
}

public unsafe struct BlockModelReportParameters
{
    public int AttributeCount;
    public bool Averaged;
    public bool Grouped;
}

public unsafe struct BlockModelReport
{
    public BlockModelReportParameters* Parameters;
}

public struct BmRptElem
{
    public int Type;
    public bool StringGroup;
    public double Tonnage;
    public double Volume;
    public double RangeLow;
    public double RangeHigh;
    /// <summary>GCHandle to the element's BmRptElemData.</summary>
    public IntPtr Data;
}

/// <summary>What a report element holds per attribute index: a number, a text and weighted strings.</summary>
public class BmRptElemData
{
    public double[] Numbers;
    public string[] Texts;
    public System.Collections.Generic.Dictionary<string, double>[] Strings;
}

public struct BmRptOutputColumn
{
    public double Volume;
}

public struct AttrValueHandle
{
    public double Number;
    /// <summary>GCHandle to the text; zero for a number.</summary>
    public IntPtr Text;
}

public struct AttrHandle
{
    /// <summary>GCHandle to the name.</summary>
    public IntPtr Name;
    public int Type;
    public int NullAllowed;
    public double DNull;
    public int INull;
}

public struct AttrListHandle
{
    /// <summary>GCHandle to a List of the AttrHandle copies that the list owns.</summary>
    public IntPtr Attrs;
}

public struct IndexHandle
{
    public long Block;
}

public struct AttrValueListHandle
{
    /// <summary>GCHandle to a Dictionary from attribute name and block to the AttrValueHandle copy set there.</summary>
    public IntPtr Values;
}

public struct IndexIteratorHandle
{
}

public struct ColumnIndexIteratorHandle
{
}

/// <summary>Each proxy holds a GCHandle to the host object that it stands for.</summary>
public struct SharedBlockModelWrapperProxy { public IntPtr Host; }
public struct SharedGraphicsWindowProxy { public IntPtr Host; }
public struct SharedProgressBarProxy { public IntPtr Host; }
public struct SharedProgressBarManagerProxy { public IntPtr Host; }
public struct SharedWorldProxy { public IntPtr Host; }
public struct SharedUIManagerProxy { public IntPtr Host; }
public struct SharedUtilitiesWrapperProxy { public IntPtr Host; }

namespace SharedBlockModel
{
    public struct ConstraintQueue
    {
        public int Count;
    }

    /// <summary>Plain fields, so a host can hold one on the stack.</summary>
    public struct ExportCSV
    {
        public BmExportCSVAttType AttributeType;
        public bool AttributeHeaders;
        public bool BlockVolume;
        public int CoordinateDecimals;
        public BmExportCSVCentType CentroidType;
        public bool BlockSize;
    }

    public struct BlockModelWrapper
    {
    }

    public enum BmSaveModelType
    {
        INVALID = 11, CSV = 10, BMC_STREAM = 9, VULCAN = 8, GEMS = 7, FREE_BLOCK_MODEL = 6, DATAMINE_DOUBLE = 5,
        DATAMINE_SINGLE = 4, LATEST_SURPAC = 3, SURPAC_V50 = 2, SURPAC_V40 = 1, SURPAC_V32 = 0
    }

    public enum BmRptType
    {
        RPT_TYPE_REBLOCK = 3, RPT_TYPE_MULTIPLE = 2, RPT_TYPE_STANDARD_IK = 1, RPT_TYPE_STANDARD = 0
    }

    public enum BmExportCSVAttType
    {
        EXPORT_CSV_ATT_NONE = 2, EXPORT_CSV_ATT_LIST = 1, EXPORT_CSV_ATT_ALL = 0
    }

    public enum BmExportCSVCentType
    {
        EXPORT_CSV_CENT_EXISTING = 2, EXPORT_CSV_CENT_MAX_RES = 1, EXPORT_CSV_CENT_USER_RES = 0
    }
}

namespace SharedUtilities
{
    public enum AxisT
    {
        X = 0, Y = 1, Z = 2
    }

    public struct SharedUtilitiesWrapper
    {
    }
}

namespace Shared.UI
{
    public struct Manager
    {
    }
}

namespace SharedBlockModelManaged
{
    public struct TruePCTrueValue
    {
    }
}
