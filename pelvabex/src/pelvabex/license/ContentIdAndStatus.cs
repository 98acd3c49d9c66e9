using shared.valderen.util;
using pelvabex.plugins;

namespace pelvabex.license
{
	/// <summary>
	/// A licensable content (its content id) with the licence status the licence manager found for
	/// it, and the plugins that wait for a licence of this content: they are initialised once a
	/// licence for it is added.
	/// </summary>
	public class ContentIdAndStatus : ContentId
	{
		/// <summary>
		/// NotSet until the licence manager looks the content up; resetLicenseStatus sets it back.
		/// </summary>
		public TriStateBoolean mHasLicense = TriStateBoolean.NotSet;

		/// <summary>
		/// The content whose products also show a licence of this content (null: none).
		/// </summary>
		public ContentId mAliasedContentId;

		public VectorNS<IPluginInitializer> mPluginInitializers = new VectorNS<IPluginInitializer>();

		public ContentIdAndStatus(byte[] contentId) : base(contentId)
		{
		}

		public virtual ContentId getAliasedContentId()
		{
			return mAliasedContentId;
		}

		public virtual void addPluginInitilizer(IPluginInitializer initializer)
		{
			mPluginInitializers.add(initializer);
		}

		/// <summary>
		/// Called when a licence for this content was added: every waiting plugin is initialised
		/// (a plugin initialised before ignores the request).
		/// </summary>
		public virtual void onLicenseAdded()
		{
			mHasLicense = TriStateBoolean.NotSet;
			for (int i = 0; i < mPluginInitializers.size(); i++)
			{
				mPluginInitializers.elementAt(i).requestInitPlugin();
			}
		}
	}
}
