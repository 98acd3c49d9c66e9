/*
 * Renders tour HTML pages by reading a UTF-8 template from a resource stream and passing it to
 * HtmlTemplateRenderer, which fills it from a PseudoVariableResolver. The constructor builds that
 * resolver once, over a MultiVariableResolver that combines three sources: the tour image provider
 * for the package, a legacy parser of docs/main/tour.txt inside the package, and
 * ApemapVariableResolver. generateHtml and requestHtmlForLink first set the network flag, and for
 * links the image number, on that shared resolver. These settings therefore persist into later
 * renders made by the same instance.
 */
using System;
using java.io;
using java.lang;
using valderen.resource;
using shared.valderen.io;
using shared.valderen.io.pk;
using shared.valderen.track;
using shared.valderen.track.tour;
using shared.valderen.track.tour.variableresolver;
using pelvabex.apps.common;
using pelvabex.location;
using pelvabex.track.tour.ui;
using pelvabex.track.tour.variableresolver;
using pelvabex.io;

namespace pelvabex.track.tour {
    public class TourHtmlCreator : ObjectJava {
        public String pkFileUrl;
        public Track track;
        public PseudoVariableResolver resolver;

        public TourHtmlCreator(string pkFileUrlOrig, Track track) {
            this.pkFileUrl = new PkFileUrl(pkFileUrlOrig).getPkfile();
            this.track = track;
            String innerPath = new PkFileUrl(pkFileUrlOrig).getPkfile();
            TourInfoParserLegacy tourInfo = new TourInfoParserLegacy(FileIo.combinePath(innerPath, "docs/main/tour.txt"), true);
            // The image resolver comes from the virtual createTourImageResolver, so a subclass can
            // supply its own; this call runs inside the constructor, before any subclass
            // constructor body has run.
            this.resolver = new PseudoVariableResolver(new MultiVariableResolver(new ITourVariableResolver[] { createTourImageResolver(innerPath, track), tourInfo, new ApemapVariableResolver() }), false, 0);
        }
		
        public virtual void setHasNet(bool hasNet) {
            this.resolver.setHasNet(hasNet);
        }

        public virtual TourHtmlCreator setCurrentImageNr(int imageNr) {
            this.resolver.setCurrentImageNr(imageNr);
            return this;
        }

        public virtual string generateHtml(bool hasNet, string templateResource) {
            setHasNet(hasNet);
            return new HtmlTemplateRenderer(this.getTemplateData(ResourceHelper.getResourceAsStream(templateResource))).render(this.resolver);
        }

        /// <summary>
        /// Handles only links that start with the resolver's value for "detailimage.png", and the
        /// rest of the link is parsed as the tour image number. With a prefix "P" and link "P3",
        /// image 3 is made current and the detail template is rendered. Any other link returns
        /// null, with no change to the resolver.
        /// </summary>
        public virtual String requestHtmlForLink(bool hasNet, String linkUrl) {
            String imgLink = this.resolver.getVariable("detailimage.png");
            if (StringEx.startsWith(linkUrl, imgLink)) {
                int tourImageNr = (int)IntegerJava.valueOf(StringEx.substring(linkUrl, StringEx.Length(imgLink)));
                setHasNet(hasNet);
                setCurrentImageNr(tourImageNr);
                return new HtmlTemplateRenderer(this.getTemplateData(ResourceHelper.getResourceAsStream("tourdetailtpl.html"))).render(this.resolver);
            }
            return null;
        }

        public virtual ITourVariableResolver createTourImageResolver(String pkFileUrl, Track track) {
            return new TourImageProvider(pkFileUrl, track);
        }

        /// <summary>
        /// Reads the whole template file by path and decodes it as UTF-8.
        /// </summary>
        public virtual String getTemplateData(String templateUrl) {
            return StringJava.createString(FileIo.getFileData(templateUrl), "UTF8");
        }

        /// <summary>
        /// Buffers the entire stream in memory before decoding it as UTF-8, so the template must
        /// fit in memory.
        /// </summary>
        public virtual String getTemplateData(InputStream istr) {
            ByteArrayOutputStream templateData = new ByteArrayOutputStream();
            FileIo.copyStreamContent(istr, templateData);
            return StringJava.createString(templateData.toByteArray(), "UTF8");
        }
    }
}
