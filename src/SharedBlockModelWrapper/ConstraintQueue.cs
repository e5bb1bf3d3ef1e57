using System;
using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper
{
    /// <summary>
    /// Class ConstraintQueue is wrapper class for queue of constraints on a reblocking operation.
    /// </summary>
    public partial class ConstraintQueue : IDisposable
    {
        /// <summary>
        /// Owned native queue, freed by DeleteNative. It is null after Dispose, or when the raw
        /// allocation returned null.
        /// </summary>
        internal unsafe SharedBlockModel.ConstraintQueue* _ptr;

        /// <summary>
        /// This constructor takes ownership of the pointer, because Dispose on this wrapper frees
        /// it. The same pointer must not be freed anywhere else.
        /// </summary>
        public unsafe ConstraintQueue(SharedBlockModel.ConstraintQueue* queue)
        {
            _ptr = queue;
        }

        public unsafe ConstraintQueue()
        {
            // Allocation and the Module1.cvs call are separate steps. That way a throw from cvs
            // can still free the raw block.
            SharedBlockModel.ConstraintQueue* obj = (SharedBlockModel.ConstraintQueue*)Module1.@new(sizeof(SharedBlockModel.ConstraintQueue));
            bool ownMem = false;
            SharedBlockModel.ConstraintQueue* ret;
            try
            {
                if (obj != null)
                {
                    ret = Module1.cvs(obj);
                    ownMem = true;
                }
                else
                {
                    ret = null;
                    ownMem = true;
                }
            }
            finally
            {
                // ownMem is false here only if cvs threw. The raw block is then freed before the
                // exception propagates, because _ptr never received it.
                if (!ownMem)
                {
                    Module1.delete(obj);
                }
            }

            // If Module1.@new returned null, _ptr is null, and every later call passes a null
            // queue.
            _ptr = ret;
        }

        private unsafe void DeleteNative()
        {
            SharedBlockModel.ConstraintQueue* obj = _ptr;
            if (obj != null)
            {
                // This call runs on the live object before its memory is returned. Swapping the
                // two calls would touch freed memory.
                Module1.dik(obj);
                Module1.delete(obj);
            }

            // Clearing the pointer makes a second Dispose a no-op instead of a double free.
            _ptr = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeleteNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Create Block Model Constraint from things in constraint queue. This is the head of
        /// the constraint. Linking other constraint things to this should be done through
        /// calls to Image3Operations. This allows polymorphic treatment of constraints.
        /// </summary>
        public Image3 CreateConstraint(Model3 model)
        {
            return CreateConstraint(model, "");
        }

        /// <summary>
        /// Create a named Block Model Constraint from things in constraint queue; null when the
        /// model is null or the queue holds no constraint.
        /// </summary>
        public unsafe Image3 CreateConstraint(Model3 model, string name)
        {
            return Module1.CreateConstraint(_ptr, model, name);
        }

        /// <summary>
        /// Tugging the edges of constrained models provides full-height stepouts following constraint
        /// at the edges of the model for cases where you need full edges to triangulations. If  true
        /// and it is expanding then blocks that were not out, but are partially in are expanded.
        /// </summary>
        public unsafe void SetKeepBlocksPartiallyInside(bool keep_blocks)
        {
            Module1.dis(_ptr, keep_blocks);
        }

        /// <summary>
        /// Add plane constraint.
        /// </summary>
        public unsafe void AddPlaneConstraint(bool above, double x, double y, double z, double d)
        {
            Module1.div(_ptr, above, x, y, z, d);
        }

        public unsafe void AddPlaneConstraint(bool above, AxisT axis, double value)
        {
            // The managed AxisT is cast by numeric value to the native SharedUtilities.AxisT. Both
            // enums must keep matching values.
            Module1.div(_ptr, above, (SharedUtilities.AxisT)axis, value);
        }

        public void AddDTMConstraint(bool above, string location)
        {
            // Shorter overloads fill each missing trailing string with an empty string. For
            // example, AddDTMConstraint(true, f) equals AddDTMConstraint(true, f, "", "", "").
            AddDTMConstraint(above, location, "", "", "");
        }

        public void AddDTMConstraint(bool above, string location, string idRange)
        {
            AddDTMConstraint(above, location, idRange, "", "");
        }

        public void AddDTMConstraint(bool above, string location, string idRange, string objectId)
        {
            AddDTMConstraint(above, location, idRange, objectId, "");
        }

        /// <summary>
        /// Add a DTM (triangulation) constraint: blocks above or below it.
        /// </summary>
        public unsafe void AddDTMConstraint(bool above, string location, string idRange, string objectId,
            string trisolId)
        {
            Module1.AddDTMConstraint(_ptr, above, location, idRange, objectId, trisolId);
        }

        /// <summary>
        /// Add a solid (triangulated or wireframe) constraint.
        /// </summary>
        public void AddSolidConstraint(bool inside, string location)
        {
            // Same filling rule. AddSolidConstraint(false, f) equals AddSolidConstraint(false, f,
            // "", "", "").
            AddSolidConstraint(inside, location, "", "", "");
        }

        public void AddSolidConstraint(bool inside, string location, string idRange)
        {
            AddSolidConstraint(inside, location, idRange, "", "");
        }

        public void AddSolidConstraint(bool inside, string location, string idRange, string objectId)
        {
            AddSolidConstraint(inside, location, idRange, objectId, "");
        }

        public unsafe void AddSolidConstraint(bool inside, string location, string idRange, string objectId,
            string trisolId)
        {
            Module1.AddSolidConstraint(_ptr, inside, location, idRange, objectId, trisolId);
        }

        /// <summary>
        /// Add an extended string constraint.
        /// </summary>
        public void AddExtendedStringConstraint(bool inside, string location, AxisT axis)
        {
            // Five empty strings follow axis: idRange, objectId, trisolId, lowBound and the final
            // string.
            AddExtendedStringConstraint(inside, location, axis, "", "", "", "", "");
        }

        public void AddExtendedStringConstraint(bool inside, string location, AxisT axis, string idRange)
        {
            AddExtendedStringConstraint(inside, location, axis, idRange, "", "", "", "");
        }

        public void AddExtendedStringConstraint(bool inside, string location, AxisT axis, string idRange,
            string objectId)
        {
            AddExtendedStringConstraint(inside, location, axis, idRange, objectId, "", "", "");
        }

        public void AddExtendedStringConstraint(bool inside, string location, AxisT axis, string idRange,
            string objectId, string trisolId)
        {
            AddExtendedStringConstraint(inside, location, axis, idRange, objectId, trisolId, "", "");
        }

        public void AddExtendedStringConstraint(bool inside, string location, AxisT axis, string idRange,
            string objectId, string trisolId, string lowBound)
        {
            AddExtendedStringConstraint(inside, location, axis, idRange, objectId, trisolId, lowBound, "");
        }

        public unsafe void AddExtendedStringConstraint(bool inside, string location, AxisT axis, string idRange,
            string objectId, string trisolId, string lowBound, string highBound)
        {
            // Cast by numeric value, as in AddPlaneConstraint.
            Module1.AddExtendedStringConstraint(_ptr, inside, location, (SharedUtilities.AxisT)axis, idRange,
                objectId, trisolId, lowBound, highBound);
        }
    }
}
