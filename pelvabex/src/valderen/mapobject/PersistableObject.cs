/*
 * Base for objects kept in a store: it holds a UUID, a dirty flag, whether the object is already
 * saved and the store it came from. New objects start dirty and not yet saved, and the
 * parameterless constructor draws a random UUID. setDirty goes through the virtual setIsDirty, so
 * a subclass override also applies.
 */
using System;
using pelvabex.util;
using java.util;
using valderen.mapobject.store;

namespace valderen.mapobject
{
    /// <summary>
    /// A Database-persisted object.
    /// </summary>
    public class PersistableObject : java.lang.ObjectJava
    {
        public UUID mUuid;
        public Boolean mIsDirty;
        public Boolean mIsAlreadyStoredInDatabase;
        public IMapObjectStore mSourceMapObjectStore;

        public PersistableObject() : this(UUID.randomUUID()) { }

        public PersistableObject(UUID uuid)
        {
            mUuid = uuid;
            mIsDirty = true;
            mIsAlreadyStoredInDatabase = false;
        }

        /// <summary>Copy constructor</summary>
        public PersistableObject(PersistableObject po)
        {
            mUuid = po.mUuid;
            mIsDirty = po.mIsDirty;
            mIsAlreadyStoredInDatabase = po.mIsAlreadyStoredInDatabase;
            // The copy shares the same store reference, so it loads lazily from the same source as
            // the original.
            mSourceMapObjectStore = po.mSourceMapObjectStore;
        }

        public virtual UUID getUuid()
        {
            return mUuid;
        }

        public virtual void setUuid(UUID mUuid)
        {
            this.mUuid = mUuid;
        }

        public virtual Boolean isDirty()
        {
            return mIsDirty;
        }

        public virtual void setIsDirty(Boolean isDirty)
        {
            mIsDirty = isDirty;
        }

        public virtual void setDirty()
        {
            // Routed through setIsDirty, so MapObject's override runs; passing true there raises
            // only the base flag.
            setIsDirty(true);
        }

        public virtual Boolean isAlreadyStoredInDatabase()
        {
            return mIsAlreadyStoredInDatabase;
        }

        public virtual void setIsAlreadyStoredInDatabase(Boolean isAlreadyStoredInDatabase)
        {
            this.mIsAlreadyStoredInDatabase = isAlreadyStoredInDatabase;
        }

        public virtual IMapObjectStore getSourceMapObjectStore()
        {
            return mSourceMapObjectStore;
        }

        public virtual void setSourceMapObjectStore(IMapObjectStore mSourceMapObjectStore)
        {
            this.mSourceMapObjectStore = mSourceMapObjectStore;
        }
    }
}
