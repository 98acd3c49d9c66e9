using System;
using java.lang;
using java.util;
using shared.valderen.util;
using pelvabex.license.product;
using pelvabex.util;

namespace pelvabex.license
{
	/// <summary>
	/// Handles the storing and retrieving of license records. 
	/// This entails managing a correction mechanism for bad license records
	/// Usage procedure:
	/// - put all license records through {@link #getLicenseRS}
	/// - keep the returned instance, it is properly fixed or null
	/// - then call {@link #processUnfixedBlocks} to do the retrieval of license info and updating of any records that could not be fixed immediately
	/// - then the license manager can use the returned licenses
	/// </summary>
	public class LicenseBlockHandler : ObjectJava
	{
		
		public LicenseBlockHandler.ContentIdAndProducts[] allContents;
		
		/// <summary>
		/// This is the external device id, not one extracted from a license record!
		/// </summary>
		public LicenseBlockHandler.DeviceIdData currentDeviceId;
		
		/// <summary>
		/// stuff that could not be corrected
		/// </summary>
		public shared.valderen.util.VectorNS<LicenseBlockHandler.UnfixedBlock> unfixedBlocks;
		
		/// <summary>
		/// meta-info on contents
		/// </summary>
		public shared.valderen.web.api.ILicenseInfo licenseInfo;
		
		public bool fixErrors;

		
		private void initMembers()
		{
			unfixedBlocks = new shared.valderen.util.VectorNS<UnfixedBlock>();
			fixErrors = true;
		}
		
		
		/// <param name="licenseInfo">provides meta-info on contents</param>
		public LicenseBlockHandler(byte[] currentDeviceId, shared.valderen.web.api.ILicenseInfo licenseInfo)
		{
			initMembers();
			this.currentDeviceId = currentDeviceId != null ? new DeviceIdData(currentDeviceId) : null;
			this.licenseInfo = licenseInfo;
		}
		
		/// <summary>
		/// license data is stored in individual records in a record store; get it through this method
		/// </summary>
		/// <param name="rs">the record store</param>
		/// <param name="recordId">the record</param>
		/// <returns>only returns null if the license could not be fixed</returns>
		public virtual LicenseRS getLicenseRS(javax.microedition.rms.RecordStore rs, int recordId)
		{
			byte[] data = rs.getRecord(recordId);
			LicenseRS rsOut = new LicenseRS((byte[])data.Clone(), currentDeviceId != null ? currentDeviceId.mContentId : null);
			rsOut.mRecordId = recordId;

			/* everything OK! */
			if (isValidContentId(rsOut))
				return rsOut;
			
			LicenseRS fixedRs = requestFixInvalidLicense(data);
			/* guessing the device id did not help */
			if (fixedRs == null)
			{
				UnfixedBlock block = new UnfixedBlock(recordId, rsOut.getGroupIdShort(), data);
				fixedRs = handleUnfixedBlock(block, groupIdToContentIdMap);
				/* still unfixed!*/
				if (fixedRs == null)
				{
					/* will be handled later on */
					unfixedBlocks.add(block);
				}
			}
			if (fixedRs != null)
			{
				fixedRs.mRecordId = recordId;
				byte[] fixedData = fixedRs.getBytes();
				if (fixErrors)
					rs.setRecord(recordId, fixedData, 0, fixedData.Length);
				
				Log.logErrorNoUi("Fixed license record " + StringHelper.bytes2hex(data) + " / " + StringHelper.bytes2hex(fixedData));
			}
			return fixedRs;
		}
		
		/// <summary>
		/// the part that actually manages network communication, done in a separate thread
		/// </summary>
		public virtual void processUnfixedBlocks(ILicenseManager licenseManager)
		{
			shared.valderen.web.dto.WebLicenseInfoSearchDto searchDto = new shared.valderen.web.dto.WebLicenseInfoSearchDto();
			
			if (unfixedBlocks.isEmpty())
				return ;
			
			searchDto.setGroupIdsShort(getUnfixedGroupIds());
			
			Executor.exec(new UpdateLicenseInfosRunnable(licenseManager, searchDto, this),
			              ExecutorId.LICENSE_INFO);
		}
		
		public virtual void updateLicenseInfos(shared.valderen.web.dto.WebLicenseInfoSearchDto searchDto, ILicenseManager licenseManager)
		{
			try
			{
				foreach (shared.valderen.web.dto.WebLicenseInfoDto dto in licenseInfo.getLicenseInfo(searchDto))
				{
					groupIdToContentIdMap.put(StringJava.valueOf(dto.getGroupIdShort()), dto.getContentId());
				}

				licenseManager.resetLicenseStatus();
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("processUnfixedBlocks " + System.ExceptionEx.getMessage(e), e);
			}
		}
		
		/// <summary>
		/// set this when you are sure to have no block issues
		/// </summary>
		public virtual void setFixErrors(bool f)
		{
			fixErrors = f;
		}
		
		/// <summary>
		/// Get a central meta-info list of all known content
		/// Also used for checking correctness
		/// </summary>
		public virtual LicenseBlockHandler.ContentIdAndProducts[] getAllContents()
		{
			if (allContents == null)
			{
				allContents = new LicenseBlockHandler.ContentIdAndProducts[]
					{
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.ContentIdApemap, true), 
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.ContentIdTourenService, true), 
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.ContentIdMap3D, true), 
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.KompassKorsika, false),
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.KompassOnlineMapInternal, false),
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.SwissMapInternal, true), 	
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.AustrianMap, false),
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.KompassToscana, false),
										new LicenseBlockHandler.ContentIdAndProducts(ILicenseManagerImpl.KompassMadeira, false)
					};
				
				fillProducts(allContents);
			}
			return allContents;
		}
		
		/// <summary>
		/// fixes a license block, i.e. corrects the device id using the data hash
		/// </summary>
		/// <param name="block">corrupt stuff</param>
		/// <param name="hash">fast hash to get content id by group id</param>
		/// <returns>null if failed to fix</returns>
		public virtual LicenseRS handleUnfixedBlock(LicenseBlockHandler.UnfixedBlock block, java.util.Map<string, string> hash)
		{
			string contentId = hash.get(StringJava.valueOf(block.getGroupIdShort()));
			if (contentId == null)
			{
				Log.logErrorNoUi("Could not find content for unfixed block " + block);
				return null;
			}
			
			byte[] deviceId = getPotentialDeviceId(block.getData(), new ContentId(contentId).mContentId);
			LicenseRS reference = new LicenseRS(rsDecrypt(block.getData(), new ContentId(deviceId)), deviceId);
			
			/* fix error, assume there is only one set of license ids */
			if (isValidContentId(reference))
				return reference;
			return null;
		}

		/// <summary>
		/// compute group ids for which we requested but did not get info
		/// </summary>
		public virtual long[] getUnfixedGroupIds()
		{
			long[] unknownIds = new long[unfixedBlocks.size()];
			for (int i = 0; i < unknownIds.Length; i ++)
			{
				unknownIds[i] = unfixedBlocks.get(i).getGroupIdShort();
			}
			return unknownIds;
		}
		
		public virtual LicenseRS requestFixInvalidLicense(byte[] data)
		{
			LicenseBlockHandler.BlockInfo blockInfo = guessDeviceId(data);
			if (blockInfo != null)
				return new LicenseRS(blockInfo.getCorrectedData());
			return null;
		}
		/// <summary> do a brute force search to find device id...
		/// For every content id that can be guessed a potential device id is derived from the data,
		/// the data is decoded with it and checked against the list of known contents.
		/// </summary>
		/// <returns>null, or the BlockInfo that was valid to be fixed
		/// if several candidates are found, the first one is selected
		/// </returns>
		public virtual LicenseBlockHandler.BlockInfo guessDeviceId(byte[] dataE)
		{
			try
			{
				byte[] data = rsDecrypt(dataE, currentDeviceId);
				Set<pelvabex.license.LicenseBlockHandler.DeviceIdData> pids = getPotentialDeviceIds(data);
				
				VectorNS<pelvabex.license.LicenseBlockHandler.BlockInfo> candidates = new VectorNS<pelvabex.license.LicenseBlockHandler.BlockInfo>();
				
				Log.logInfo("guessData: " + new pelvabex.license.LicenseBlockHandler.DeviceIdData(data) + " candidates: " + pids + " curDevId: " + currentDeviceId, 0);
				foreach (pelvabex.license.LicenseBlockHandler.DeviceIdData pdi in pids)
				{
					LicenseRS decodedRs = new LicenseRS(rsDecrypt(data, pdi), pdi.mContentId);
					
					
					if (isValidContentId(decodedRs))
					{
						System.SystemJava.out2.println("decodedRs:" + decodedRs.getGroupIdShort() + " / " + new ContentId(decodedRs.getContentId()));
						candidates.add(new BlockInfo(pdi, decodedRs.getBytes()));
					}
				}
				if (candidates.size() == 0)
				{
					Log.logErrorNoUi("No valid solutions found!");
					return null;
				}
				if (candidates.size() > 1)
				{
					Log.logErrorNoUi("Multiple valid solutions found! " + candidates);
				}
				else
				{
					Log.logErrorNoUi("One valid solution found " + candidates);
				}
				return candidates.get(0);
			}
			catch (System.Exception ex)
			{
				Log.logErrorNoUi("guessDeviceId failed " + System.ExceptionEx.getMessage(ex), ex);
				return null;
			}
		}

		
		
		/// <summary>
		/// Check the content id against a list of known content
		/// </summary>
		/// <param name="rs">with content, deviceID, etc. (not the mask bytes)</param>
		/// <returns>true if known by us</returns>
		public virtual bool isValidContentId(LicenseRS rs)
		{
			foreach (ContentIdAndProducts c in getAllContents())
			{
				if (c.doesMatch(rs))
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// add any products that reference content ids of contentIds
		/// </summary>
		/// <param name="contentIds">the list of content ids to add licenses to, if they contain the content id</param>
		public virtual void  fillProducts(LicenseBlockHandler.ContentIdAndProducts[] contentIds)
		{
			foreach (pelvabex.license.product.Product product in pelvabex.license.product.ProductManager.me().getProducts(true))
			{
				foreach (LicenseBlockHandler.ContentIdAndProducts contentIdAndProducts in contentIds)
				{
					contentIdAndProducts.requestAddProduct(product);
				}
			}
		}
		
		/// <param name="contentIds">list</param>
		/// <param name="contentId">to compare to each entry</param>
		/// <returns>if content id is in list</returns>
		public virtual bool doesContentIdMatch(LicenseBlockHandler.ContentIdAndProducts[] contentIds, ContentId contentId)
		{
			foreach (ContentIdAndProducts j in contentIds)
			{
				if (new ContentId(j.contentIdAndStatus.mContentId).Equals(contentId))
					return true;
			}
			return false;
		}
		
		/// <param name="data">the data to decode, not modified</param>
		/// <param name="deviceId">the currently known device id</param>
		/// <returns> 
		/// a copy of data with the bytes covered by the device id xored with it
		/// </returns>
		public virtual byte[] rsDecrypt(byte[] data, ContentId deviceId)
		{
			if (deviceId == null)
				return data;
			
			byte[] dataOut = new byte[data.Length];
			byte[] contentId = deviceId.mContentId;
			
			/* taking a shortcut, xoring later bytes with 0 shouldn't give any issues */
			for (int i = 0; i < dataOut.Length; i++)
			{
				dataOut[i] = i < contentId.Length ? (byte) (data[i] ^ deviceId.mContentId[i]) : data[i];
			}
			return dataOut;
		}
		
		
		/// <returns>potential deviceIds, will likely only contain one element if there is no error in the license block structure</returns>
		public virtual Set<pelvabex.license.LicenseBlockHandler.DeviceIdData> getPotentialDeviceIds(byte[] data)
		{
			Set<LicenseBlockHandler.DeviceIdData> potentials = new HashSet<DeviceIdData>();
			foreach (ContentIdAndProducts c in getAllContents())
			{
				if (!c.isCanBeGuessed())
					continue ;
				
				byte[] deviceId = getPotentialDeviceId(data, c.contentIdAndStatus.mContentId);
				potentials.add(new LicenseBlockHandler.DeviceIdData(deviceId));
			}
			return potentials;
		}
		
		/// <returns> device id guessed from the data and the content id, offset by two bytes
		/// </returns>
		public virtual byte[] getPotentialDeviceId(byte[] data, byte[] contentId)
		{
			/* THIS part is the common guess part! */
			byte[] deviceId = new byte[contentId.Length];
			deviceId[0] = data[0];
			deviceId[1] = (byte) (data[1] ^ 4);
			for (int j = 2; j < deviceId.Length; j++)
			{
				deviceId[j] = (byte) (data[j] ^ contentId[j - 2]);
			}
			return deviceId;
		}
		
		
		
		public class UnfixedBlock : ObjectJava
		{
			virtual public int getRecordId()
			{
				return recordId;
			}
			virtual public int getGroupIdShort()
			{
				return groupIdShort;
			}
			virtual public byte[] getData()
			{
				return data;
			}
			public int recordId;
			public int groupIdShort;
			public byte[] data;
			public override string ToString()
			{
				return "groupIdShort: " + groupIdShort + " recordId: " + recordId + " data: " + new ContentId(data);
			}
			public UnfixedBlock(int recordId, int groupIdShort, byte[] data)
			{
				this.recordId = recordId;
				this.groupIdShort = groupIdShort;
				this.data = data;
			}
		}
		public class BlockInfo : ObjectJava
		{
			public ContentId deviceId;
			public byte[] correctedData;
			public override string ToString()
			{
				return "devId: " + deviceId + " data:" + new pelvabex.license.LicenseBlockHandler.DeviceIdData(correctedData);
			}
			
			public BlockInfo(shared.valderen.util.ContentId deviceId, byte[] correctedData)
			{
				this.deviceId = deviceId;
				this.correctedData = correctedData;
			}
			virtual public shared.valderen.util.ContentId getDeviceId()
			{
				return deviceId;
			}
			virtual public byte[] getCorrectedData()
			{
				return correctedData;
			}
		}
		
		public class DeviceIdData : ContentId
		{
			public DeviceIdData(byte[] contentId):base(contentId)
			{
			}
			
			public DeviceIdData(string contentId):base(contentId)
			{
			}
			
			public override bool Equals(object other)
			{
				return other is ContentId && Equals((ContentId) other);
			}
			
			public override int hashCode()
			{
				return 0;
			}
			
			public override int GetHashCode()
			{
				return hashCode();
			}
		}
		
		public class ContentIdAndProducts : ObjectJava
		{
			public ContentIdAndStatus contentIdAndStatus;
			public VectorNS<Product> products;
			public bool canBeGuessed;

			
			private void initMembers()
			{
				products = new VectorNS<Product>();
			}
			
			public ContentIdAndProducts(ContentIdAndStatus contentIdAndStatus, bool canBeGuessed)
			{
				initMembers();
				this.contentIdAndStatus = contentIdAndStatus;
				this.canBeGuessed = canBeGuessed;
			}
			
			public virtual void requestAddProduct(Product product)
			{
				if (product.mReferencedContentId == null)
					return ;
				
				if (contentIdAndStatus.Equals(new ContentId(product.mReferencedContentId)))
					products.add(product);
			}
			
			public virtual bool isCanBeGuessed()
			{
				return canBeGuessed;
			}
			
			/// <summary>
			/// compare content id and then iterate over all bounding boxes to check there is a license for it...
			/// </summary>
			public virtual bool doesMatch(LicenseRS rs)
			{
				if (!contentIdAndStatus.Equals(new ContentId(rs.mContentId)))
					return false;
				
				return doesBoundingBoxMatch(rs);
			}
			
			/// <summary>
			/// iterate over all products and verify that we got one for the given rs object
			/// Note that a bounding box is only checked if the content is in list as valid (sufficiently known)
			/// </summary>
			/// <param name="rs">with bounding box</param>
			/// <returns>true if there is a product covering the bounding box of this object</returns>
			public virtual bool doesBoundingBoxMatch(LicenseRS rs)
			{
				float eps = 0.00001f;
				
				foreach (Product product in products)
				{
					if (product.mConstrainBoundingBox == null)
					{
						if (rs.mBoundingBox == null)
							return true;
						continue ;
					}
					
					if (product.mConstrainBoundingBox.equalsBox(rs.mBoundingBox, eps))
					{
						return true;
					}
				}
				return false;
			}
		}
		
		public class UpdateLicenseInfosRunnable : java.lang.Runnable
		{
			private ILicenseManager licenseManager;
			private shared.valderen.web.dto.WebLicenseInfoSearchDto searchDto;
			private LicenseBlockHandler handler;
			
			public UpdateLicenseInfosRunnable(ILicenseManager licenseManager, shared.valderen.web.dto.WebLicenseInfoSearchDto searchDto, LicenseBlockHandler handler)
			{
				this.licenseManager = licenseManager;
				this.searchDto = searchDto;
				this.handler = handler;
			}
			
			public virtual void run()
			{
				handler.updateLicenseInfos(searchDto, licenseManager);
			}
		}
		
		/// <summary>
		/// fast lookup for group.getContentId()
		/// </summary>
		public static Map<string, string> groupIdToContentIdMap = new HashMap<string, string>();
	}
}
