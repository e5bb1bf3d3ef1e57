// A stand-in for the native block-model engine, not rebuilt: its attribute handles (values,
// attributes, lists, block indexes and value lists), the memory functions that free them, and the
// queries through which a host reads what BlockModel.c keeps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

public static unsafe class NativeMethods
{
    // TrueValueType values that the answers use.
    private const int True_Type_NULL = 0;
    private const int True_Type_INT = 1;

    // BM_SORT_ATTS_USER_DEFINED: the order in which attributes were added.
    private const int SortUserDefined = 1;

    [DllImport("BlockModel.dll")] public static extern void* bmGetBlockModelWrapper();
    [DllImport("BlockModel.dll")] public static extern void* bmGetAppUtils();
    [DllImport("BlockModel.dll")] public static extern void* bmGetAppUtilitiesWrapper();
    [DllImport("BlockModel.dll")] public static extern int bmPluginsStarted();

    public static void delete(void* p)
    {
        NativeMemory.Free(p);
    }

    private static T* New<T>(T value) where T : unmanaged
    {
        var p = (T*)NativeMemory.Alloc((nuint)sizeof(T));
        *p = value;
        return p;
    }

    private static IntPtr Keep(object o)
    {
        return GCHandle.ToIntPtr(GCHandle.Alloc(o));
    }

    private static T Kept<T>(IntPtr handle)
    {
        return (T)GCHandle.FromIntPtr(handle).Target;
    }

    private static void Release(IntPtr handle)
    {
        if (handle != IntPtr.Zero)
        {
            GCHandle.FromIntPtr(handle).Free();
        }
    }

    // Values: a number, or a text.

    public static AttrValueHandle* AttrValue_new(double number)
    {
        return New(new AttrValueHandle { Number = number });
    }

    public static AttrValueHandle* AttrValue_new(string text)
    {
        return New(new AttrValueHandle { Text = Keep(text) });
    }

    private static AttrValueHandle* AttrValue_copy(AttrValueHandle* value)
    {
        return value->Text == IntPtr.Zero ? AttrValue_new(value->Number) : AttrValue_new(Kept<string>(value->Text));
    }

    public static void AttrValue_destructor(AttrValueHandle* value)
    {
        Release(value->Text);
    }

    /// <summary>Text as it is; a number in general form for -1 decimals, else with that many.</summary>
    public static string AttrValue_GetString(AttrValueHandle* value, int decimals)
    {
        if (value->Text != IntPtr.Zero)
        {
            return Kept<string>(value->Text);
        }
        return value->Number.ToString(decimals == -1 ? "G" : "F" + decimals, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Compares numbers after rounding to the decimals (exactly for -1), and otherwise the two
    /// values' strings ordinally.
    /// </summary>
    public static int AttrValue_Compare(AttrValueHandle* lhs, AttrValueHandle* rhs, int decimals)
    {
        if (lhs->Text != IntPtr.Zero || rhs->Text != IntPtr.Zero)
        {
            return string.CompareOrdinal(AttrValue_GetString(lhs, decimals), AttrValue_GetString(rhs, decimals));
        }
        if (decimals == -1)
        {
            return lhs->Number.CompareTo(rhs->Number);
        }
        return Math.Round(lhs->Number, decimals).CompareTo(Math.Round(rhs->Number, decimals));
    }

    // Attributes.

    public static AttrHandle* Attr_new(string name, int type)
    {
        return New(new AttrHandle { Name = Keep(name), Type = type });
    }

    private static AttrHandle* Attr_copy(AttrHandle* attr)
    {
        AttrHandle* copy = New(*attr);
        copy->Name = Keep(Attr_Name(attr));
        return copy;
    }

    public static string Attr_Name(AttrHandle* attr)
    {
        return Kept<string>(attr->Name);
    }

    public static void Attr_destructor(AttrHandle* attr)
    {
        Release(attr->Name);
    }

    public static void Attr_SetNullValue(AttrHandle* attr, int nullAllowed, double dNull, int iNull,
        SharedBlockModelManaged.TruePCTrueValue* pcNull)
    {
        attr->NullAllowed = nullAllowed;
        attr->DNull = dNull;
        attr->INull = iNull;
    }

    public static bool Attr_AllowsNull(AttrHandle* attr, int type)
    {
        return attr->NullAllowed != True_Type_NULL && (type == True_Type_NULL || type == attr->NullAllowed);
    }

    // Lists: each holds copies of the attributes added, and answers copies.

    public static AttrListHandle* AttrList_new()
    {
        return New(new AttrListHandle { Attrs = Keep(new List<IntPtr>()) });
    }

    private static List<IntPtr> Attrs(AttrListHandle* list)
    {
        return Kept<List<IntPtr>>(list->Attrs);
    }

    public static void AttrList_destructor(AttrListHandle* list)
    {
        foreach (IntPtr attr in Attrs(list))
        {
            Attr_destructor((AttrHandle*)attr);
            delete((void*)attr);
        }
        Release(list->Attrs);
    }

    public static uint AttrList_Count(AttrListHandle* list)
    {
        return (uint)Attrs(list).Count;
    }

    public static void AttrList_Add(AttrListHandle* list, AttrHandle* attr, bool option)
    {
        Attrs(list).Add((IntPtr)Attr_copy(attr));
    }

    public static AttrHandle* AttrList_Get(AttrListHandle* list, uint n, bool option)
    {
        List<IntPtr> attrs = Attrs(list);
        return n < attrs.Count ? Attr_copy((AttrHandle*)attrs[(int)n]) : null;
    }

    public static AttrHandle* AttrList_Get(AttrListHandle* list, string name, bool option)
    {
        foreach (IntPtr attr in Attrs(list))
        {
            if (Attr_Name((AttrHandle*)attr) == name)
            {
                return Attr_copy((AttrHandle*)attr);
            }
        }
        return null;
    }

    /// <summary>A new list in the order added for BM_SORT_ATTS_USER_DEFINED, else alphabetical.</summary>
    public static AttrListHandle* AttrList_GetSortedList(AttrListHandle* list, int sortType)
    {
        var attrs = new List<IntPtr>(Attrs(list));
        if (sortType != SortUserDefined)
        {
            attrs.Sort((a, b) => string.CompareOrdinal(Attr_Name((AttrHandle*)a), Attr_Name((AttrHandle*)b)));
        }
        AttrListHandle* sorted = AttrList_new();
        foreach (IntPtr attr in attrs)
        {
            AttrList_Add(sorted, (AttrHandle*)attr, true);
        }
        return sorted;
    }

    // Block indexes.

    public static IndexHandle* Index_new(long block)
    {
        return New(new IndexHandle { Block = block });
    }

    public static void dest_Index(IndexHandle* index)
    {
    }

    public static void IIndex_destructor(IndexIteratorHandle* iterator)
    {
    }

    public static void ColumnIIndex_destructor(ColumnIndexIteratorHandle* iterator)
    {
    }

    // Value lists: a value for an attribute at a block.

    public static AttrValueListHandle* AttrValueList_new()
    {
        return New(new AttrValueListHandle { Values = Keep(new Dictionary<(string, long), IntPtr>()) });
    }

    private static Dictionary<(string, long), IntPtr> Values(AttrValueListHandle* list)
    {
        return Kept<Dictionary<(string, long), IntPtr>>(list->Values);
    }

    private static void AttrValue_delete(IntPtr value)
    {
        AttrValue_destructor((AttrValueHandle*)value);
        delete((void*)value);
    }

    public static void AttrValueList_destructor(AttrValueListHandle* list)
    {
        foreach (IntPtr value in Values(list).Values)
        {
            AttrValue_delete(value);
        }
        Release(list->Values);
    }

    public static void AttrValueList_Set(AttrValueListHandle* list, AttrHandle* attr, IndexHandle* index,
        AttrValueHandle* value)
    {
        var key = (Attr_Name(attr), index->Block);
        if (Values(list).TryGetValue(key, out IntPtr old))
        {
            AttrValue_delete(old);
        }
        Values(list)[key] = (IntPtr)AttrValue_copy(value);
    }

    /// <summary>
    /// A copy of the value set for the attribute at the block; with none set, the attribute's null
    /// value (iNull for an int attribute, else dNull) when useNullValue is true and the attribute
    /// allows null, else null.
    /// </summary>
    public static AttrValueHandle* AttrValueList_Get(AttrValueListHandle* list, AttrHandle* attr, IndexHandle* index,
        bool useNullValue)
    {
        if (Values(list).TryGetValue((Attr_Name(attr), index->Block), out IntPtr value))
        {
            return AttrValue_copy((AttrValueHandle*)value);
        }
        if (useNullValue && Attr_AllowsNull(attr, True_Type_NULL))
        {
            return AttrValue_new(attr->Type == True_Type_INT ? attr->INull : attr->DNull);
        }
        return null;
    }
}
