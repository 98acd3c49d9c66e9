/*
 * Base for stored objects: holds a UUID, a dirty flag, whether the object is already in the
 * database, and the store it came from. New objects start dirty and unsaved. setDirty goes through
 * the virtual setIsDirty, so subclass overrides run for it as well.
 */
#region

using java.lang;
using java.util;
using shared.valderen.mapobject.store;

#endregion

namespace shared.valderen.mapobject {
    public class PersistableObject : ObjectJava {
        public UUID mUuid;
        public bool mIsDirty;
        public bool mIsAlreadyStoredInDatabase;
        public IMapObjectStore mSourceMapObjectStore;

        /// <summary>
        /// Gives each new object a random UUID.
        /// </summary>
        public PersistableObject() : this(UUID.randomUUID()) {}

        public PersistableObject(UUID uuid) {
            mUuid = uuid;
            mIsDirty = true;
            mIsAlreadyStoredInDatabase = false;
        }

        /// <summary>
        /// The copy keeps the same UUID and store reference, so it stands for the same stored
        /// object.
        /// </summary>
        public PersistableObject(PersistableObject po) {
            mUuid = po.mUuid;
            mIsDirty = po.mIsDirty;
            mIsAlreadyStoredInDatabase = po.mIsAlreadyStoredInDatabase;
            mSourceMapObjectStore = po.mSourceMapObjectStore;
        }

        public virtual UUID getUuid() {
            return mUuid;
        }

        public virtual void setUuid(UUID mUuid) {
            this.mUuid = mUuid;
        }

        public virtual bool isDirty() {
            return mIsDirty;
        }

        public virtual void setIsDirty(bool isDirty) {
            mIsDirty = isDirty;
        }

        public virtual void setDirty() {
            setIsDirty(true);
        }

        public virtual bool isAlreadyStoredInDatabase() {
            return mIsAlreadyStoredInDatabase;
        }

        public virtual void setIsAlreadyStoredInDatabase(bool isAlreadyStoredInDatabase) {
            mIsAlreadyStoredInDatabase = isAlreadyStoredInDatabase;
        }

        public virtual IMapObjectStore getSourceMapObjectStore() {
            return mSourceMapObjectStore;
        }

        public virtual void setSourceMapObjectStore(IMapObjectStore mSourceMapObjectStore) {
            this.mSourceMapObjectStore = mSourceMapObjectStore;
        }
    }
}
