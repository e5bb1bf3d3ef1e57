/*
 * Wraps native block-model engine objects (attribute values, attributes, attribute lists, value
 * lists, indexes and two iterator kinds) in managed classes that each own one native pointer. Each
 * pointer is freed by a type-specific destructor call followed by delete, and Dispose is where
 * that happens. Comparisons on AttrValue all route through a single native compare whose sign
 * gives the answer. AttrList enumerates by position through its nested iterator, and AttrValueList
 * looks up a value by an Attr and an Index pair. The abstract wrapper class works the other way
 * round: it builds a native proxy that holds a reference to the managed object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SharedBlockModelWrapper
{
    public unsafe partial class AttrValue : IDisposable
    {
        /// <summary>
        /// Owned native handle; null once the object has been disposed.
        /// </summary>
        internal unsafe AttrValueHandle* _ptr;

        /// <summary>
        /// Takes ownership of the engine's handle: Dispose frees it, so it must not be freed
        /// anywhere else.
        /// </summary>
        public unsafe AttrValue(AttrValueHandle* handle)
        {
            _ptr = handle;
        }

        /// <summary>
        /// Runs the native destructor and then delete, in that order, so the object is torn down
        /// before its memory is released. Clearing _ptr afterwards makes a second Dispose a no-op
        /// instead of a second delete.
        /// </summary>
        private void DestroyNative()
        {
            AttrValueHandle* obj = _ptr;
            if (obj != null)
            {
                NativeMethods.AttrValue_destructor(obj);

                NativeMethods.delete(obj);
                _ptr = null;
            }
        }
        
        public virtual string GetString()
        {
            // Passes -1, which per GetString(int) selects general numeric form.
            return GetString(-1);
        }

        /// <summary>
        /// Text as it is; a number in general form for -1 decimals, else with that many decimals.
        /// </summary>
        public virtual unsafe string GetString(int decimals)
        {
            return NativeMethods.AttrValue_GetString(_ptr, decimals);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool EqualTo(AttrValue rhs)
        {
            // Defaults to -1 decimals, which compares numbers exactly.
            return EqualTo(rhs, -1);
        }

        /// <summary>
        /// Numbers are compared after rounding to decimals (exactly for -1), text ordinally.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool EqualTo(AttrValue rhs, int decimals)
        {
            // AttrValue_Compare returns a sign: negative, zero or positive. Every relational
            // method below tests that same result. For example, 1.234 against 1.231 compares as
            // zero with decimals 2 (both round to 1.23), so EqualTo is true, but as positive with
            // -1, so EqualTo is false. A null rhs throws NullReferenceException when rhs._ptr is
            // read.
            return NativeMethods.AttrValue_Compare(_ptr, rhs._ptr, decimals) == 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool NotEqualTo(AttrValue rhs)
        {
            return NotEqualTo(rhs, -1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool NotEqualTo(AttrValue rhs, int decimals)
        {
            // Negation of EqualTo for the same decimals.
            return NativeMethods.AttrValue_Compare(_ptr, rhs._ptr, decimals) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GreaterThan(AttrValue rhs)
        {
            return GreaterThan(rhs, -1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool GreaterThan(AttrValue rhs, int decimals)
        {
            // Positive compare result; GreaterThanOrEqual and the others below differ only in the
            // sign test.
            return NativeMethods.AttrValue_Compare(_ptr, rhs._ptr, decimals) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool LessThan(AttrValue rhs)
        {
            return LessThan(rhs, -1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool LessThan(AttrValue rhs, int decimals)
        {
            return NativeMethods.AttrValue_Compare(_ptr, rhs._ptr, decimals) < 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GreaterThanOrEqual(AttrValue rhs)
        {
            return GreaterThanOrEqual(rhs, -1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool GreaterThanOrEqual(AttrValue rhs, int decimals)
        {
            return NativeMethods.AttrValue_Compare(_ptr, rhs._ptr, decimals) >= 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool LessThanOrEqual(AttrValue rhs)
        {
            return LessThanOrEqual(rhs, -1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool LessThanOrEqual(AttrValue rhs, int decimals)
        {
            return NativeMethods.AttrValue_Compare(_ptr, rhs._ptr, decimals) <= 0;
        }


        /// <summary>
        /// Native memory is freed only when disposing is true. With disposing false this method
        /// releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path touches native memory, so an AttrValue that is never
            // disposed keeps its native object.
            if (disposing)
            {
                DestroyNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the native handle has already been released here.
            GC.SuppressFinalize(this);
        }
    }

    public unsafe partial class Attr : IDisposable
    {
        /// <summary>
        /// Owned native handle, cleared to null by Dispose.
        /// </summary>
        internal unsafe AttrHandle* _ptr;

        /// <summary>
        /// Takes ownership of the engine's handle: Dispose frees it, so it must not be freed
        /// anywhere else.
        /// </summary>
        public unsafe Attr(AttrHandle* handle)
        {
            _ptr = handle;
        }

        private void DestroyNative()
        {
            AttrHandle* obj = _ptr;
            if (obj != null)
            {
                NativeMethods.Attr_destructor(obj);

                NativeMethods.delete(obj);
                _ptr = null;
            }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AllowsNull()
        {
            // True_Type_NULL asks about null in general rather than for a particular value type.
            return AllowsNull(SharedBlockModelManaged.TrueValueType.True_Type_NULL);
        }

        /// <summary>
        /// True when the attribute allows null and type is True_Type_NULL or the type null is
        /// allowed for.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool AllowsNull(SharedBlockModelManaged.TrueValueType type)
        {
            // The enum is passed to the native call as its int value.
            return NativeMethods.Attr_AllowsNull(_ptr, (int)type);
        }

        public virtual void SetNullValue()
        {
            // Each shorter overload fills one default and forwards: True_Type_NULL, then 0.0, then
            // 0, then a null pointer for pcNull.
            SetNullValue(SharedBlockModelManaged.TrueValueType.True_Type_NULL);
        }

        public virtual void SetNullValue(SharedBlockModelManaged.TrueValueType nullAllowed)
        {
            SetNullValue(nullAllowed, 0.0);
        }

        public virtual void SetNullValue(SharedBlockModelManaged.TrueValueType nullAllowed, double dNull)
        {
            SetNullValue(nullAllowed, dNull, 0);
        }

        public virtual void SetNullValue(SharedBlockModelManaged.TrueValueType nullAllowed, double dNull, int iNull)
        {
            SetNullValue(nullAllowed, dNull, iNull, null);
        }

        public virtual unsafe void SetNullValue(SharedBlockModelManaged.TrueValueType nullAllowed, double dNull, int iNull,
            SharedBlockModelManaged.TruePCTrueValue* pcNull)
        {
            // The native call receives pcNull as a raw pointer, so the caller keeps responsibility
            // for the memory it points to.
            NativeMethods.Attr_SetNullValue(_ptr, (int)nullAllowed, dNull, iNull, pcNull);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Same teardown as DestroyNative, written inline: destructor, delete, then clear
                // the pointer so a repeated Dispose does nothing.
                AttrHandle* obj = _ptr;
                if (obj != null)
                {
                    NativeMethods.Attr_destructor(obj);

                    NativeMethods.delete(obj);
                    _ptr = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public unsafe partial class AttrList :  System.Collections.Generic.IEnumerable<Attr>,IDisposable
    {
        /// <summary>
        /// Owned native list handle; each Attr this list returns wraps its own separately owned
        /// handle.
        /// </summary>
        internal unsafe AttrListHandle* _ptr;

        /// <summary>
        /// Takes ownership of the engine's handle: Dispose frees it, so it must not be freed
        /// anywhere else.
        /// </summary>
        public unsafe AttrList(AttrListHandle* handle)
        {
            _ptr = handle;
        }

        private void DestroyNative()
        {
            AttrListHandle* obj = _ptr;
            if (obj != null)
            {
                NativeMethods.AttrList_destructor(obj);

                NativeMethods.delete(obj);
                _ptr = null;
            }
        }
        
        public virtual Attr Get(string name)
        {
            // Uses option true by default; Get(uint) does the same.
            return Get(name, true);
        }

        /// <summary>
        /// A copy of the attribute called name, or null when the list has none.
        /// </summary>
        public virtual unsafe Attr Get(string name, bool option)
        {
            // The returned handle is a new native copy, and wrapping it in Attr passes ownership
            // to the caller, who must dispose it.
            AttrHandle* attr = NativeMethods.AttrList_Get(_ptr, name, option);
            return attr == null ? null : new Attr(attr);
        }

        public virtual Attr Get(uint n)
        {
            return Get(n, true);
        }

        /// <summary>
        /// A copy of the attribute at position n, or null past the end.
        /// </summary>
        public virtual unsafe Attr Get(uint n, bool option)
        {
            // n is zero-based; the iterator below relies on this and walks n from 0 up to
            // AttributeCount - 1.
            AttrHandle* attr = NativeMethods.AttrList_Get(_ptr, n, option);
            return attr == null ? null : new Attr(attr);
        }

        public virtual AttrList GetSortedList()
        {
            // 255 is the default sort type that the parameterless overload passes on.
            return GetSortedList(255);
        }

        /// <summary>
        /// A new list: in the order added for BM_SORT_ATTS_USER_DEFINED, else alphabetical.
        /// </summary>
        public virtual unsafe AttrList GetSortedList(int sortType)
        {
            AttrListHandle* list = NativeMethods.AttrList_GetSortedList(_ptr, sortType);
            // The new list is a separate native object owned by the returned AttrList, so
            // disposing the original does not free it.
            return list == null ? null : new AttrList(list);
        }

        public virtual void Add(Attr attr)
        {
            Add(attr, true);
        }

        /// <summary>
        /// Adds a copy of attr, so the caller still owns attr.
        /// </summary>
        public virtual unsafe void Add(Attr attr, bool option)
        {
            // Reads attr._ptr directly, so a null attr throws NullReferenceException before the
            // native call is made.
            NativeMethods.AttrList_Add(_ptr, attr._ptr, option);
        }

        public virtual unsafe uint AttributeCount
        {
            // Queried from the native list on every read, never cached, so it reflects additions
            // immediately.
            get { return NativeMethods.AttrList_Count(_ptr); }
        }


        /// <summary>
        /// Each call creates a fresh iterator starting at position 0; this is the only way to
        /// restart, because Reset is unsupported.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerator<Attr> GetEnumerator()
        {
            return new AttrIterator(this);
        }

        public virtual System.Collections.IEnumerator GetEnumerator2()
        {
            return new AttrIterator(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path forwards through GetEnumerator2 to the same iterator
        /// type.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator2();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                AttrListHandle* obj = _ptr;
                if (obj != null)
                {
                    NativeMethods.AttrList_destructor(obj);

                    NativeMethods.delete(obj);
                    _ptr = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Walks the list by position through AttrList.Get(uint). It neither holds nor frees any
        /// native handle of its own.
        /// </summary>
        public class AttrIterator : System.Collections.Generic.IEnumerator<Attr>
        {

            /// <summary>
            /// The list being walked; it must stay undisposed while iteration continues.
            /// </summary>
            private AttrList _attrList;

            /// <summary>
            /// The most recently returned Attr. It is null before the first MoveNext and keeps the
            /// last item after the end is reached.
            /// </summary>
            private Attr _current;

            /// <summary>
            /// Index of the next attribute to fetch, starting at 0.
            /// </summary>
            private uint _i;

            public AttrIterator(AttrList attrList)
            {
                _attrList = attrList;
            }

            private void DestroyNative()
            {
            }


            public virtual Attr Current
            {
                get
                {
                    // Every item is a new Attr copy that the iterator never disposes, so a foreach
                    // body that needs the native memory freed must dispose each item itself.
                    return _current;
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return _current;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                bool ret;
                uint i = _i;
                // The count is re-read on each step, so attributes added during enumeration are
                // reached. For a list of 3, calls yield positions 0, 1 and 2, and the fourth call
                // returns false with _i left at 3.
                if (i < _attrList.AttributeCount)
                {
                    _i = i + 1;
                    // _i is advanced before the fetch. A null result from Get (past the end) would
                    // still be returned as the current item with true.
                    _current = _attrList.Get(i);
                    ret = true;
                }
                else
                {
                    ret = false;
                }
                return ret;
            }

            public virtual void Reset()
            {
                // Restarting requires a new enumerator from GetEnumerator.
                throw new System.NotSupportedException();
            }

            /// <summary>
            /// Empty because there is nothing native to release: the list and the yielded Attr
            /// objects are owned elsewhere.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }

    public unsafe class Index : IDisposable
    {
        /// <summary>
        /// Owned native index handle, passed into AttrValueList.Get as a lookup key.
        /// </summary>
        internal unsafe IndexHandle* _ptr;

        /// <summary>
        /// Takes ownership of the engine's handle: Dispose frees it, so it must not be freed
        /// anywhere else.
        /// </summary>
        public unsafe Index(IndexHandle* handle)
        {
            // The handle is stored as given, with no null check.
            _ptr = handle;
        }

        private void DestroyNative()
        {
            IndexHandle* obj = _ptr;
            if (obj != null)
            {
                // Uses dest_Index rather than a name-pattern destructor, but keeps the same order:
                // destroy, delete, clear.
                NativeMethods.dest_Index(obj);
                NativeMethods.delete(obj);
                _ptr = null;
            }
        }

        internal Index op_Assign(Index rhs)
        {
            return this;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool op_Equality(Index rhs)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool op_Inequality(Index rhs)
        {
            return false;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public unsafe partial class AttrValueList : IDisposable
    {
        internal unsafe AttrValueListHandle* _ptr;

        /// <summary>
        /// Takes ownership of the engine's handle: Dispose frees it, so it must not be freed
        /// anywhere else.
        /// </summary>
        public unsafe AttrValueList(AttrValueListHandle* handle)
        {
            _ptr = handle;
        }

        private void DestroyNative()
        {
            AttrValueListHandle* obj = _ptr;
            if (obj != null)
            {
                NativeMethods.AttrValueList_destructor(obj);
                NativeMethods.delete(obj);
                _ptr = null;
            }
        }
        
        public virtual AttrValue Get(Attr attr, Index index)
        {
            // useNullValue defaults to true, so unset values fall back to the attribute's null
            // value where one is allowed.
            return Get(attr, index, true);
        }

        /// <summary>
        /// A copy of the value set for attr at index. With none set: the attribute's null value when
        /// useNullValue is true and the attribute allows null, else null.
        /// </summary>
        public virtual unsafe AttrValue Get(Attr attr, Index index, bool useNullValue)
        {
            // Both attr._ptr and index._ptr are read here, so a null attr or index throws
            // NullReferenceException.
            AttrValueHandle* value = NativeMethods.AttrValueList_Get(_ptr, attr._ptr, index._ptr, useNullValue);
            // A null handle means no value could be produced. Otherwise the caller owns the
            // returned AttrValue and must dispose it.
            return value == null ? null : new AttrValue(value);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                AttrValueListHandle* obj = _ptr;
                if (obj != null)
                {
                    NativeMethods.AttrValueList_destructor(obj);

                    NativeMethods.delete(obj);
                    _ptr = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public unsafe class IndexIterator : IDisposable
    {
        /// <summary>
        /// Holds a native handle that is freed through IIndex_destructor and delete on Dispose.
        /// </summary>
        internal unsafe IndexIteratorHandle* _ptr;

        private void DestroyNative()
        {
            IndexIteratorHandle* obj = _ptr;
            if (obj != null)
            {
                NativeMethods.IIndex_destructor(obj);
                NativeMethods.delete(obj);
                _ptr = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public unsafe class ColumnIndexIterator : IDisposable
    {
        /// <summary>
        /// Holds a native handle that is freed through ColumnIIndex_destructor and delete on
        /// Dispose.
        /// </summary>
        internal unsafe ColumnIndexIteratorHandle* _ptr;

        private void DestroyNative()
        {
            ColumnIndexIteratorHandle* obj = _ptr;
            if (obj != null)
            {
                NativeMethods.ColumnIIndex_destructor(obj);

                NativeMethods.delete(obj);
                _ptr = null;
            }
        }
        

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public abstract unsafe partial class SharedBlockModelWrapperWrapper : IDisposable
    {
        /// <summary>
        /// Native proxy allocated in the constructor; it carries a reference back to this managed
        /// object.
        /// </summary>
        private unsafe SharedBlockModelWrapperProxy* _proxy;

        /// <summary>
        /// The abstract members are what a subclass must supply; the base class shown here never
        /// calls them itself.
        /// </summary>
        public abstract string getModelToLoadFromUser();

        public abstract void createOrLoadModel();


        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool isFunctionAllowedForModelType(SharedBlockModelManaged.ModelArchitectureT modelType);

        public abstract void initialiseNewModel();

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool closeModel();

        public abstract void addFunctionNamesToAudit(string auditID);

        /// <summary>
        /// Hands out the raw proxy pointer, which is valid only until Dispose clears it to null.
        /// </summary>
        internal unsafe SharedBlockModelWrapperProxy* GetProxy()
        {
            return _proxy;
        }

        /// <summary>
        /// Creates the native proxy through which the engine reaches this host object.
        /// </summary>
        protected unsafe SharedBlockModelWrapperWrapper()
        {
            // The proxy memory is allocated with Module1.@new, sized to the proxy struct, and then
            // initialised by NewProxy together with this object. Because DestroyNative later
            // releases it with Module1.delete, allocation and release must keep using the same
            // pair.
            _proxy = Module1.NewProxy((SharedBlockModelWrapperProxy*)Module1.@new(sizeof(SharedBlockModelWrapperProxy)), this);
        }

        /// <summary>
        /// Releases the proxy once: its destructor, then delete. The cleared pointer makes a second
        /// call do nothing.
        /// </summary>
        private unsafe void DestroyNative()
        {
            if (_proxy != null)
            {
                // DeleteProxy tears the proxy down before delete releases its memory; reversing
                // the two calls would run teardown on freed memory.
                Module1.DeleteProxy(_proxy);
                Module1.delete(_proxy);
                _proxy = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

}
