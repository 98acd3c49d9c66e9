/*
 * Provides low-level helpers that work on native objects through raw byte offsets, with every
 * pointer stored and read as a 4-byte int slot. It covers placement new and delete, and thin
 * wrappers over memcmp, strlen and memmove. Text objects are copied and read using an inline
 * buffer at offset 4, a count at offset 20 and a word at offset 24. Teardown helpers free memory
 * only when bit 0 of their flags is set, and counted-reference helpers pair acb with each new
 * holder and acc with each dropped one. A spin lock built on InterlockedExchange, range helpers
 * that clear three words at offsets 4, 8 and 12, and null-checked forwarding over a native handle
 * complete the set.
 */
using Microsoft.VisualC;

#pragma warning disable 626

internal unsafe partial class Module {
    /// <summary>
    /// Placement form: no memory is allocated, size is ignored, and the caller's storage at where
    /// is returned as is.
    /// </summary>
    public static void* @new(uint size, void* where) => where;

    public static void delete(void* pointer, void* where) {
    }

    /// <summary>
    /// Copies a single byte from _Right into _Left; no terminator or length is involved.
    /// </summary>
    public static void ze(
      sbyte* _Left,
      sbyte* _Right) {
        *_Left = *_Right;
    }

    public static int zf(
      sbyte* _First1,
      sbyte* _First2,
      uint _Count) {
        // Returns memcmp's sign result: negative, zero or positive by the first differing byte
        // within _Count bytes. A _Count of 0 gives 0.
        return memcmp((void*)_First1, (void*)_First2, _Count);
    }

    public static uint zg(sbyte* _First) {
        // Counts bytes up to, but not including, the first zero byte, so _First must be
        // zero-terminated.
        return strlen(_First);
    }

    public static sbyte* zi(
      sbyte* _First1,
      sbyte* _First2,
      uint _Count) {
        // memmove is used so the two ranges may overlap; the result is _First1.
        return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
    }

    /// <summary>
    /// Leaves self unchanged and returns it; nothing is copied from _Left.
    /// </summary>
    public static std.a* zj(std.a* self, std.a* _Left) => self;

    public static sbyte* zm(std.logic_error* self) {
        // The message text object starts 12 bytes into the exception.
        var message = (nint)self + 12;
        // When the word at offset 24 of the text object is 16 or more, the characters live on the
        // heap and offset 4 holds their address; otherwise they sit inline at offset 4. Example: a
        // value of 15 returns message + 4, while a value of 31 returns the stored pointer.
        return (sbyte*)(16u <= *(uint*)(message + 24) ? *(int*)(message + 4) : message + 4);
    }

    /// <summary>
    /// Same lookup as zm, applied to the runtime_error layout with its text object also 12 bytes
    /// in.
    /// </summary>
    public static sbyte* zv(std.runtime_error* self) {
        var message = (nint)self + 12;
        return (sbyte*)(16u <= *(uint*)(message + 24) ? *(int*)(message + 4) : message + 4);
    }

    /// <summary>
    /// Moves the first word from _Right into self and zeroes it in _Right, so only self holds it
    /// afterwards; zy does the same.
    /// </summary>
    public static std._Timevec* zx(std._Timevec* self, std._Timevec* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)_Right = 0;
        return self;
    }

    public static std._Timevec* zy(std._Timevec* self, std._Timevec* _Right) {
        *(int*)self = *(int*)_Right;
        *(int*)_Right = 0;
        return self;
    }

    /// <summary>
    /// Unlike zx, both objects keep the word after the copy; zz is given it only after self has
    /// been written.
    /// </summary>
    public static std.locale* aaa(std.locale* self, std.locale* _Right) {
        var facet = *(int*)_Right;
        *(int*)self = facet;
        zz(facet);
        return self;
    }

    public static string aae(std.b* text) {
        // Picks the inline buffer or heap pointer by the same offset-24 test as zm. The managed
        // string constructor then reads up to the first zero byte, so the count at offset 20 is
        // not consulted and an embedded zero ends the result early.
        var data = 16u <= *(uint*)((nint)text + 24) ? *(int*)((nint)text + 4) : (nint)text + 4;
        return new string((sbyte*)data);
    }

    /// <summary>
    /// Treats result as raw storage and sets it to the empty state (15 at offset 24, count 0, zero
    /// first byte) before ajh writes into it, so ajh never sees leftover values. The copied text
    /// object starts 4 bytes into the device.
    /// </summary>
    public static std.b* aah(dradevex.Device_t* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        // Offset 0 and uint.MaxValue are passed to ajh as the bounds of the source.
        ajh(result, (std.b*)((nint)self + 4), 0U, uint.MaxValue);
        return result;
    }

    /// <summary>
    /// Same as aah but copies the text object 32 bytes into the device, 28 bytes after the one aah
    /// reads.
    /// </summary>
    public static std.b* aai(dradevex.Device_t* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 32), 0U, uint.MaxValue);
        return result;
    }

    /// <summary>
    /// Copies the text object 24 bytes into the manufacturer record, after the same empty-state
    /// setup.
    /// </summary>
    public static std.b* aam(dradevex.Manufacturer_t* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 24), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* aao(dradevex.DeviceList_t* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 24), 0U, uint.MaxValue);
        return result;
    }

    /// <summary>
    /// Runs aat on self, then deletes the memory only when bit 0 of flags is set. Flags 0 tears
    /// down an object whose storage the caller still owns; flags 1 also releases that storage. The
    /// returned pointer is self either way, and after deletion it must not be dereferenced.
    /// </summary>
    public static void* aas(dradevex.Device_t* self, uint flags) {
        aat(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// Same pattern as aas, with aav as the teardown step.
    /// </summary>
    public static void* aau(dradevex.Manufacturer_t* self, uint flags) {
        aav(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* aaw(dradevex.DeviceList_t* self, uint flags) {
        aax(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// The track point is read as consecutive 28-byte text objects. aay copies the one at offset 0,
    /// and aaz through abg each step a further 28 bytes, up to offset 224 for the ninth.
    /// </summary>
    public static std.b* aay(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)self, 0U, uint.MaxValue);
        return result;
    }

    /// <summary>
    /// Second text object, at offset 28.
    /// </summary>
    public static std.b* aaz(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 28), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* aba(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 56), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* abb(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        // Offset 28 * 3 = 84 selects the fourth text object.
        ajh(result, (std.b*)((nint)self + 28 * 3), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* abc(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        // 28 * 4 = 112 selects the fifth.
        ajh(result, (std.b*)((nint)self + 28 * 4), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* abd(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 28 * 5), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* abe(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 28 * 6), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* abf(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        ajh(result, (std.b*)((nint)self + 28 * 7), 0U, uint.MaxValue);
        return result;
    }

    public static std.b* abg(dradevex.CGpxTrackPointRaw* self, std.b* result) {
        *(int*)((nint)result + 24) = 15;
        *(int*)((nint)result + 20) = 0;
        *(sbyte*)((nint)result + 4) = 0;
        // 28 * 8 = 224 selects the ninth, the highest offset these accessors reach.
        ajh(result, (std.b*)((nint)self + 28 * 8), 0U, uint.MaxValue);
        return result;
    }

    /// <summary>
    /// Teardown through abi, with the same bit-0 deletion rule as aas.
    /// </summary>
    public static void* abh(dradevex.CGpxTrackPointRaw* self, uint flags) {
        abi(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* abj(dradevex.CGpxTrackRaw* self, uint flags) {
        abk(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* abl(dradevex.CGpxTrackCollectionRaw* self, uint flags) {
        abn(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// Returns self without copying anything from other.
    /// </summary>
    public static std.au* abq(std.au* self, std.au* other) => self;

    public static void abr(mdev.CParameterHash* self) => aal((std.v*)self);

    /// <summary>
    /// Copies only the first 4-byte word of the direction.
    /// </summary>
    public static mdev.CDirection* abs(mdev.CDirection* self, mdev.CDirection* other) {
        *(int*)self = *(int*)other;
        return self;
    }

    /// <summary>
    /// Copies three 4-byte words, at offsets 0, 4 and 8, in that order.
    /// </summary>
    public static mdev.CDirectionSum* abt(mdev.CDirectionSum* self, mdev.CDirectionSum* other) {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        return self;
    }

    /// <summary>
    /// A zero lock word means unlocked; abv sets it to 1 while the lock is held.
    /// </summary>
    public static boost.detail.lightweight_mutex* abu(boost.detail.lightweight_mutex* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Stores the mutex address in the lock object, then swaps 1 into the mutex word. A returned 0
    /// means the mutex was free and is now owned; otherwise it sleeps 1 ms and retries through the
    /// stored address until a swap returns 0. The lock is not reentrant: a second abv on the same
    /// mutex by the holder never returns.
    /// </summary>
    public static boost.detail.lightweight_mutex.scoped_lock* abv(
      boost.detail.lightweight_mutex.scoped_lock* self,
      boost.detail.lightweight_mutex* m) {
        *(int*)self = (int)m;
        if (InterlockedExchange((int*)m, 1) != 0) {
            do {
                Sleep(1U);
            }
            while (InterlockedExchange((int*)*(int*)self, 1) != 0);
        }
        return self;
    }

    /// <summary>
    /// Releases by swapping 0 into the mutex word recorded by abv, so abv must have run on this
    /// same lock object first. The previous value is discarded.
    /// </summary>
    public static void abw(boost.detail.lightweight_mutex.scoped_lock* self) {
        InterlockedExchange((int*)*(int*)self, 0);
    }

    public static void acg(boost.bad_weak_ptr* self) => bft((exception*)self);

    /// <summary>
    /// A null counter slot means the count object holds no reference; acj and ack test for it.
    /// </summary>
    public static boost.detail.shared_count* aci(boost.detail.shared_count* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Drops this holder through acc unless the slot is null; the slot itself is left as is.
    /// </summary>
    public static void acj(boost.detail.shared_count* self) {
        var counter = (uint)*(int*)self;
        if (counter != 0U)
            acc(counter);
    }

    /// <summary>
    /// Copy: self takes r's counter and, if it is non-null, acb records the extra holder; r is
    /// unchanged.
    /// </summary>
    public static boost.detail.shared_count* aci(
      boost.detail.shared_count* self,
      boost.detail.shared_count* r) {
        var counter = (boost.detail.sp_counted_base*)*(int*)r;
        *(int*)self = (int)counter;
        if (counter != null)
            acb(counter);
        return self;
    }

    /// <summary>
    /// Assignment. When both objects already share the counter nothing happens, which also covers
    /// self-assignment. Otherwise acb is called on the incoming counter before acc on the previous
    /// one, and only then is the slot replaced. Example: self holds Y and r holds X, so X gets acb,
    /// Y gets acc and self ends up holding X.
    /// </summary>
    public static boost.detail.shared_count* ack(
      boost.detail.shared_count* self,
      boost.detail.shared_count* r) {
        var counter = (boost.detail.sp_counted_base*)*(int*)r;
        if ((nint)counter != *(int*)self) {
            if (counter != null)
                acb(counter);
            var previous = (uint)*(int*)self;
            if (previous != 0U)
                acc(previous);
            *(int*)self = (int)counter;
        }
        return self;
    }

    /// <summary>
    /// Swaps the two counter slots without calling acb or acc, since the number of holders of each
    /// counter does not change.
    /// </summary>
    public static void acl(boost.detail.shared_count* self, boost.detail.shared_count* r) {
        var counter = *(int*)r;
        *(int*)r = *(int*)self;
        *(int*)self = counter;
    }

    /// <summary>
    /// Weak copy: like the shared copy, but acd is called on a non-null counter instead of acb.
    /// </summary>
    public static boost.detail.weak_count* acm(
      boost.detail.weak_count* self,
      boost.detail.weak_count* r) {
        var counter = (boost.detail.sp_counted_base*)*(int*)r;
        *(int*)self = (int)counter;
        if (counter != null)
            acd(counter);
        return self;
    }

    /// <summary>
    /// Default coordinate is (0, 0); the overload below stores lx at offset 0 and ly at offset 4.
    /// </summary>
    public static dradevex.ImageCoord_t* acn(dradevex.ImageCoord_t* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    public static dradevex.ImageCoord_t* acn(dradevex.ImageCoord_t* self, int lx, int ly) {
        *(int*)self = lx;
        *(int*)((nint)self + 4) = ly;
        return self;
    }

    /// <summary>
    /// A nonzero first byte marks the limit region as set.
    /// </summary>
    public static bool aco(dradevex.LimitRegion_t* self) => *(byte*)self != (byte)0;

    /// <summary>
    /// Copies the four words at offsets 40, 44, 48 and 52 into ret only when the region is set.
    /// Otherwise ret is left untouched, so the caller must give it a value first.
    /// </summary>
    public static void acp(dradevex.LimitRegion_t* self, tagRECT* ret) {
        if (*(byte*)self == (byte)0)
            return;
        *(int*)ret = *(int*)((nint)self + 40);
        *(int*)((nint)ret + 4) = *(int*)((nint)self + 44);
        *(int*)((nint)ret + 8) = *(int*)((nint)self + 48);
        *(int*)((nint)ret + 12) = *(int*)((nint)self + 52);
    }

    /// <summary>
    /// A zero handle means none is open, and fclose is skipped.
    /// </summary>
    public static void acx(mdev.CFileHandle* self) {
        var handle = (uint)*(int*)self;
        if (handle != 0U)
            fclose(handle);
    }

    /// <summary>
    /// The scale is kept as a double at byte offset 19960 of the splitter.
    /// </summary>
    public static void acy(dradevex.CMapImageSplitter* self, double scale) {
        *(double*)((nint)self + 19960) = scale;
    }

    public static void* acz(dradevex.CScaleStep* self, uint flags) {
        ada(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* adb(dradevex.MapInfoEx_t* self, uint flags) {
        adc(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* ade(dradevex.CMapImageSplitter* self, uint flags) {
        adh(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// In this pair the counter slot is the second word, at offset 4; the first word is the object
    /// pointer.
    /// </summary>
    public static void adf(boost.bm* self) {
        var counter = (uint)*(int*)((nint)self + 4);
        if (counter != 0U)
            acc(counter);
    }

    /// <summary>
    /// Copies the object pointer and the counter; a non-null counter gets acb for the new holder.
    /// </summary>
    public static boost.bm* adg(boost.bm* self, boost.bm* r) {
        *(int*)self = *(int*)r;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)r + 4);
        *(int*)((nint)self + 4) = (int)counter;
        if (counter != null)
            acb(counter);
        return self;
    }

    /// <summary>
    /// Counts 4-byte elements between the words at offsets 64 and 68, with the shift by 2 dividing
    /// the byte span by 4; a null start gives 0. Example: start 0x1000 and end 0x1010 give 16
    /// &gt;&gt; 2 = 4.
    /// </summary>
    public static int adj(dradevex.CWmCopyData* self) {
        var first = (uint)*(int*)((nint)self + 64);
        return first == 0U ? 0 : *(int*)((nint)self + 68) - (int)first >> 2;
    }

    public static void* adk(dradevex.CRalrivelRemote* self, uint flags) {
        adl(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// Passes the same address, so the copy-data part is taken to sit at offset 0 of the remote
    /// object.
    /// </summary>
    public static void adl(dradevex.CRalrivelRemote* self) => adm((dradevex.CWmCopyData*)self);

    public static void* adn(dradevex.CPluginManager* self, uint flags) {
        ado(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* adr(dradevex.CTempFolder* self, uint flags) {
        bfg(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* ads(dradevex.GeogridInstallation_t* self, uint flags) {
        adt(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* adv(dradevex.HandyDrive_t* self, uint flags) {
        adx(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// Both this and adz hand the copy to agq with the two objects viewed as std.u, then return
    /// self.
    /// </summary>
    public static mdev.CParameterHash* ady(mdev.CParameterHash* self, mdev.CParameterHash* other) {
        agq((std.u*)self, (std.u*)other);
        return self;
    }

    public static std.v* adz(std.v* self, std.v* other) {
        agq((std.u*)self, (std.u*)other);
        return self;
    }

    public static void aea(boost.bz* self) {
        var counter = (uint)*(int*)((nint)self + 4);
        if (counter == 0U)
            return;
        acc(counter);
    }

    public static boost.bz* aec(boost.bz* self, boost.bz* other) {
        *(int*)self = *(int*)other;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)other + 4);
        *(int*)((nint)self + 4) = (int)counter;
        if (counter != null)
            acb(counter);
        return self;
    }

    /// <summary>
    /// Offsets here are negative: self points inside a larger object, and these fields lie before
    /// it. The byte 28 bytes back is a flag.
    /// </summary>
    public static bool aef(dradevex.CTileSourceFromMapProvider* self) => *(byte*)((nint)self - 28) != (byte)0;

    /// <summary>
    /// Difference of the words 204 and 212 bytes before self, for example 10 - 3 = 7. aeh does the
    /// same for the words at -200 and -208.
    /// </summary>
    public static int aeg(dradevex.CTileSourceFromMapProvider* self) => *(int*)((nint)self - 204) - *(int*)((nint)self - 212);

    public static int aeh(dradevex.CTileSourceFromMapProvider* self) => *(int*)((nint)self - 200) - *(int*)((nint)self - 208);

    public static void aeo(
      dradevex.CTileSourceFromMapProvider* self,
      int start_tile_col,
      int start_tile_row,
      int end_tile_col,
      int end_tile_row) {
    }

    public static void aep(boost.ca* self) {
        var counter = (uint)*(int*)((nint)self + 4);
        if (counter != 0U)
            acc(counter);
    }

    public static void aer(dradevex.CTileViewNative* self) => aih((boost.ca*)self);

    /// <summary>
    /// The native handle at offset 16 may be 0. In that case the call is dropped here and in aet,
    /// and the getters below return 0 instead of calling bfy through bgb.
    /// </summary>
    public static void aes(dradevex.CTileViewNative* self, int x, int y) {
        var nativeHandle = *(int*)((nint)self + 16);
        if (nativeHandle == 0)
            return;
        bfw(nativeHandle, x, y);
    }

    public static void aet(dradevex.CTileViewNative* self, int x, int y) {
        var nativeHandle = *(int*)((nint)self + 16);
        if (nativeHandle == 0)
            return;
        bfx(nativeHandle, x, y);
    }

    public static int aeu(dradevex.CTileViewNative* self) {
        var nativeHandle = *(int*)((nint)self + 16);
        return nativeHandle != 0 ? bfy(nativeHandle) : 0;
    }

    public static int aev(dradevex.CTileViewNative* self) {
        var nativeHandle = *(int*)((nint)self + 16);
        return nativeHandle != 0 ? bfz(nativeHandle) : 0;
    }

    public static int aew(dradevex.CTileViewNative* self) {
        var nativeHandle = *(int*)((nint)self + 16);
        return nativeHandle != 0 ? bga(nativeHandle) : 0;
    }

    public static int aex(dradevex.CTileViewNative* self) {
        var nativeHandle = *(int*)((nint)self + 16);
        return nativeHandle != 0 ? bgb(nativeHandle) : 0;
    }

    /// <summary>
    /// Assignment that always copies the object pointer, then updates the counter as ack does: acb
    /// on the new counter before acc on the old, and nothing when both already match.
    /// </summary>
    public static boost.ca* afn(boost.ca* self, boost.ca* r) {
        *(int*)self = *(int*)r;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)r + 4);
        if ((nint)counter != *(int*)((nint)self + 4)) {
            if (counter != null)
                acb(counter);
            var previous = (uint)*(int*)((nint)self + 4);
            if (previous != 0U)
                acc(previous);
            *(int*)((nint)self + 4) = (int)counter;
        }
        return self;
    }

    public static boost.bm* afo(boost.bm* self, boost.bm* r) {
        *(int*)self = *(int*)r;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)r + 4);
        if ((nint)counter != *(int*)((nint)self + 4)) {
            if (counter != null)
                acb(counter);
            var previous = (uint)*(int*)((nint)self + 4);
            if (previous != 0U)
                acc(previous);
            *(int*)((nint)self + 4) = (int)counter;
        }
        return self;
    }

    /// <summary>
    /// Copy rather than assignment: the slot is written without releasing a previous counter, so
    /// self must not already hold one.
    /// </summary>
    public static boost.ca* afp(boost.ca* self, boost.ca* r) {
        *(int*)self = *(int*)r;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)r + 4);
        *(int*)((nint)self + 4) = (int)counter;
        if (counter != null)
            acb(counter);
        return self;
    }

    public static boost.bz* afq(boost.bz* self, boost.bz* r) {
        *(int*)self = *(int*)r;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)r + 4);
        if ((nint)counter != *(int*)((nint)self + 4)) {
            if (counter != null)
                acb(counter);
            var previous = (uint)*(int*)((nint)self + 4);
            if (previous != 0U)
                acc(previous);
            *(int*)((nint)self + 4) = (int)counter;
        }
        return self;
    }

    public static void afr(boost.cb* self) {
        var counter = (uint)*(int*)((nint)self + 4);
        if (counter != 0U)
            acc(counter);
    }

    public static boost.cb* afs(boost.cb* self, boost.cb* r) {
        *(int*)self = *(int*)r;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)r + 4);
        if ((nint)counter != *(int*)((nint)self + 4)) {
            if (counter != null)
                acb(counter);
            var previous = (uint)*(int*)((nint)self + 4);
            if (previous != 0U)
                acc(previous);
            *(int*)((nint)self + 4) = (int)counter;
        }
        return self;
    }

    public static void* aft(dradevex.CTileViewNative* self, uint flags) {
        afv(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// Defaults are flag byte 0, the double at offset 8 set to 0.0 and the int at offset 16 set to
    /// 1000.
    /// </summary>
    public static dradevex.AltitudeQuality* afw(dradevex.AltitudeQuality* self) {
        *(sbyte*)self = (sbyte)0;
        *(double*)((nint)self + 8) = 0.0;
        *(int*)((nint)self + 16) = 1000;
        return self;
    }

    public static void* afx(dradevex.CNotifyMessage* self, uint flags) {
        afy(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    /// <summary>
    /// Frees the heap buffer of the text object at offset 8 only when its word at 24 is 16 or more,
    /// then sets the empty state. A second call sees 15 and frees nothing.
    /// </summary>
    public static void afy(dradevex.CNotifyMessage* self) {
        var text = (nint)self + 8;
        if (16u <= *(uint*)(text + 24))
            delete((void*)*(int*)(text + 4));
        *(int*)(text + 24) = 15;
        *(int*)(text + 20) = 0;
        *(sbyte*)(text + 4) = (sbyte)0;
    }

    public static void* afz(dradevex.CProgressDlg* self, uint flags) {
        bfl(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* agb(dradevex.CProperties* self, uint flags) {
        agc(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* agd(dradevex.CUnzipArchiveTemp* self, uint flags) {
        bfm(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static void* age(dradevex.CXZipCreator* self, uint flags) {
        bfn(self);
        if (((int)flags & 1) != 0)
            delete((void*)self);
        return self;
    }

    public static boost.cg* agf(boost.cg* self, boost.cg* r) {
        *(int*)self = *(int*)r;
        var counter = (boost.detail.sp_counted_base*)*(int*)((nint)r + 4);
        *(int*)((nint)self + 4) = (int)counter;
        if (counter != null)
            acb(counter);
        return self;
    }

    /// <summary>
    /// Empty state: 15 at offset 24 (inline buffer in use), count 0 at offset 20 and a zero byte as
    /// the first character.
    /// </summary>
    public static std.b* agi(std.b* self) {
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = (sbyte)0;
        return self;
    }

    public static std.b* agi(std.b* self, std.b* _Right) {
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = (sbyte)0;
        ajh(self, _Right, 0U, uint.MaxValue);
        return self;
    }

    public static std.b* agi(std.b* self, sbyte* _Ptr) {
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = (sbyte)0;
        // The length comes from zg, so _Ptr must be zero-terminated; ajh then receives the pointer
        // and that count.
        var count = Module.zg(_Ptr);
        ajh(self, _Ptr, count);
        return self;
    }

    /// <summary>
    /// Same release-then-reset as afy, applied to a text object at offset 0.
    /// </summary>
    public static void agj(std.b* self) {
        if (16u <= *(uint*)((nint)self + 24))
            delete((void*)*(int*)((nint)self + 4));
        *(int*)((nint)self + 24) = 15;
        *(int*)((nint)self + 20) = 0;
        *(sbyte*)((nint)self + 4) = (sbyte)0;
    }

    /// <summary>
    /// Assignment through ajh with offset 0 and uint.MaxValue, without the empty-state reset that
    /// the constructors do first.
    /// </summary>
    public static std.b* agk(std.b* self, std.b* _Right) => ajh(self, _Right, 0U, uint.MaxValue);

    public static std.b* agl(std.b* self, sbyte* _Ptr) {
        // Measures _Ptr with zg, then passes the pointer and that count to ajg.
        var count = Module.zg(_Ptr);
        return ajg(self, _Ptr, count);
    }

    /// <summary>
    /// Same inline-or-heap choice as zm, returning the character pointer.
    /// </summary>
    public static sbyte* agm(std.b* text) => (sbyte*)(16u <= *(uint*)((nint)text + 24) ? *(int*)((nint)text + 4) : (nint)text + 4);

    /// <summary>
    /// Both agn and ago read the count at offset 20.
    /// </summary>
    public static uint agn(std.b* text) => (uint)*(int*)((nint)text + 20);

    public static uint ago(std.b* self) => (uint)*(int*)((nint)self + 20);

    public static std.ck* agp(std.ck* self, std.ck* other) => self;

    /// <summary>
    /// The iterator is built from the word at offset 4 of the container.
    /// </summary>
    public static std.u.iterator* agt(std.u* self, std.u.iterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    public static std.u.const_iterator* agt(std.u* self, std.u.const_iterator* result) {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// The value sits 12 bytes into the node the iterator points at.
    /// </summary>
    public static std.cs* agv(std.u.const_iterator* self) => (std.cs*)(*(int*)self + 12);

    /// <summary>
    /// Advances in place through ajy and returns the same iterator; ahm does the same for the
    /// mutable iterator.
    /// </summary>
    public static std.u.const_iterator* agw(std.u.const_iterator* self) {
        ajy(self);
        return self;
    }

    /// <summary>
    /// Iterators are equal when they hold the same node address; agy is the negation.
    /// </summary>
    public static bool agx(std.u.const_iterator* self, std.u.const_iterator* _Right) => *(int*)self == *(int*)_Right;

    public static bool agy(std.u.const_iterator* self, std.u.const_iterator* _Right) => *(int*)self != *(int*)_Right;

    /// <summary>
    /// Clears the three words at offsets 4, 8 and 12, giving an empty range with no buffer.
    /// </summary>
    public static std.aj* ahe(std.aj* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }

    /// <summary>
    /// When a buffer exists, ayw is given the range from the word at 4 up to the word at 8,
    /// together with self, and then the buffer is deleted. All three words are zeroed whether or
    /// not a buffer existed, so a second call does nothing.
    /// </summary>
    public static void ahf(std.aj* self) {
        var first = (uint)*(int*)((nint)self + 4);
        if (first != 0U) {
            ayw(first, *(int*)((nint)self + 8), (std.cy*)self, new std._Nonscalar_ptr_iterator_tag());
            delete((void*)*(int*)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// The element count is the byte span divided by 28, for example 1000 to 1084 gives 84 / 28 =
    /// 3; a null start gives 0.
    /// </summary>
    public static uint ahg(std.aj* self) {
        var first = (uint)*(int*)((nint)self + 4);
        if (first == 0U)
            return 0U;
        return (uint)((*(int*)((nint)self + 8) - (int)first) / 28);
    }

    /// <summary>
    /// Same release as ahf, with aza as the per-range step.
    /// </summary>
    public static void ahj(std.db* self) {
        var first = (uint)*(int*)((nint)self + 4);
        if (first != 0U) {
            aza(first, *(int*)((nint)self + 8), (std.da*)self, new std._Nonscalar_ptr_iterator_tag());
            delete((void*)*(int*)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    public static std.dd* ahk(std.dd* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }

    public static void ahl(std.dd* self) {
        var first = (uint)*(int*)((nint)self + 4);
        if (first != 0U) {
            azb(first, *(int*)((nint)self + 8), (std.dc*)self, new std._Nonscalar_ptr_iterator_tag());
            delete((void*)*(int*)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    public static std.u.iterator* ahm(std.u.iterator* self) {
        ajy((std.u.const_iterator*)self);
        return self;
    }

    /// <summary>
    /// Empty pair: null object pointer and null counter, so adf later skips acc.
    /// </summary>
    public static boost.bm* adg(boost.bm* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Returns the stored object pointer without touching the counter; ahp reads the same word.
    /// </summary>
    public static dradevex.IMapProvider* aho(boost.bm* self) => (dradevex.IMapProvider*)*(int*)self;

    public static dradevex.IMapProvider* ahp(boost.bm* self) => (dradevex.IMapProvider*)*(int*)self;

    public static std.bs* ahq(std.bs* self) {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }

    public static void ahr(std.bs* self) {
        var first = (uint)*(int*)((nint)self + 4);
        if (first != 0U) {
            azd(first, *(int*)((nint)self + 8), (std.di*)self, new std._Nonscalar_ptr_iterator_tag());
            delete((void*)*(int*)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Unlike ahf, no per-range call runs before the buffer is deleted.
    /// </summary>
    public static void aht(std.dj* self) {
        var first = (uint)*(int*)((nint)self + 4);
        if (first != 0U)
            delete((void*)first);
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// The byte span is shifted right by 2, so elements are 4 bytes each; for example 1000 to 1012
    /// gives 3.
    /// </summary>
    public static uint ahu(std.dj* self) {
        var first = (uint)*(int*)((nint)self + 4);
        if (first == 0U)
            return 0U;
        return (uint)(*(int*)((nint)self + 8) - (int)first >> 2);
    }
}
