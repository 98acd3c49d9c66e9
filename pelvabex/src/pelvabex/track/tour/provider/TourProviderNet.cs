/*
 * Runs a track search against a server by POSTing the request's XML to the URL registered for
 * TourProvider in ServerUrlManager. The response stream is parsed into TrackItems by
 * SimpleTourResultParser. A non-200 response becomes an IOException that carries the response
 * body, read by getResponseData. Content loading works like in the filesystem provider, but this
 * provider also claims items that have no owner.
 */
namespace pelvabex.track.tour.provider {
    using HttpConnection = javax.microedition.io.HttpConnection;
    using Connector = javax.microedition.io.Connector;
    using InputStream = java.io.InputStream;
    using System;

    public class TourProviderNet : java.lang.ObjectJava, ITourProvider
    {
        public virtual pelvabex.track.tour.provider.TourSearchResult getTracks(pelvabex.track.tour.TrackSearchRequest
                    searchRequest)
        {
            javax.microedition.io.HttpConnection conn = null;
            java.io.InputStream input = null;
            java.io.OutputStream output = null;
            int resultCode;
            string url = shared.valderen.io.ServerUrlManager.getInstance().getUrl(shared.valderen.io.ServerUrlManager
                .TourProvider);
            try
            {
                conn = (HttpConnection)javax.microedition.io.Connector.open(url, javax.microedition.io.Connector
                    .READ_WRITE, true);
                conn.setRequestMethod("POST");
                // A custom TRACKS header marks the request as a search.
                conn.setRequestProperty("TRACKS", "search");
                output = conn.openOutputStream();
                string request = searchRequest.getXmlRequest();
                // The body is the request XML encoded as UTF-8.
                output.write(System.StringEx.getBytes(request, "UTF-8"));
                output.flush();
                // Only status 200 counts as success. Example: a 404 throws an IOException whose
                // message holds the code, a line break and the server's response text.
                resultCode = conn.getResponseCode();
                if (resultCode != 200)
                {
                    throw new java.io.IOException("HTTP response code: " + resultCode + "\n" + getResponseData
                        (conn));
                }
                else
                {
                    input = conn.openInputStream();
                    // parse returns the parser itself, and its collected items form the result.
                    pelvabex.track.tour.provider.SimpleTourResultParser parser = new pelvabex.track.tour.provider.SimpleTourResultParser
                        (this).parse(input);
                    pelvabex.track.tour.provider.TourSearchResult result = new pelvabex.track.tour.provider.TourSearchResult
                        (searchRequest, parser.getTrackItems());
                    return result;
                }
            }
            catch (InvalidCastException)
            {
                // A cast failure means the URL opened a connection that is not HTTP.
                throw new java.lang.IllegalArgumentException("Not an HTTP URL");
            }
            catch (Exception e)
            {
                // Other failures are logged with the URL and rethrown to TourProvider.getTracks.
                shared.valderen.util.Log.logErrorNoUi("ER  URL: " + url, e);
                throw e;
            }
            finally
            {
                // The streams are closed before the connection.
                if (input != null)
                {
                    input.close();
                }
                if (output != null)
                {
                    output.close();
                }
                if (conn != null)
                {
                    conn.close();
                }
            }
        }

        public virtual pelvabex.plugins.TrackSearch.TrackSearchContent getContent(pelvabex.track.tour.TrackItem
                    trackItem)
        {
            pelvabex.plugins.TrackSearch.TrackSearchContent ts = new pelvabex.plugins.TrackSearch.TrackSearchContent
                (trackItem);
            if (ts.loadTrack())
            {
                return ts;
            }
            return null;
        }

        /// <summary>
        /// Reads the whole response body as a string for the error message. Any read failure is
        /// printed and yields an empty string instead of throwing.
        /// </summary>
        public virtual string getResponseData(javax.microedition.io.HttpConnection connection
                    )
        {
            try
            {
                java.io.InputStream input = connection.openInputStream();
                java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
                pelvabex.io.FileIo.copyStreamContent(input, output);
                return java.lang.StringJava.createString(output.toByteArray());
            }
            catch (Exception e)
            {
                System.ExceptionEx.printStackTrace(e);
            }
            return "";
        }

        public virtual bool canProvideContent(pelvabex.track.tour.TrackItem trackItem)
        {
            if (trackItem == null)
            {
                return false;
            }
            // Items with a null owner are also claimed, so ownerless items load through this
            // provider unless the map-folder provider claims them.
            return trackItem.mOwner == this || trackItem.mOwner == null;
        }
    }
}
