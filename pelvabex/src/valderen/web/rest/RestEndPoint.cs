/*
 * Sends a JSON-serialized query object to one fixed HTTP endpoint and converts the response into
 * objects of the DTO class given at construction. getCollection, getSingleJson and getNumeric each
 * serialize the query with the shared JsonSerializer and pass it to queryJsonDataWithRetry with
 * the configured method, attempt count and time limit. That method calls queryJsonData, which
 * opens the connection, writes the body, requires status 200 and reads the whole response as
 * UTF-8. The callers then parse the text as a JSON array, a JSON object or a long.
 */
using System;
using valderen.json;
using pelvabex.io;
using pelvabex.util;

namespace valderen.web.rest
{
    /// <summary>
    /// Create restful service and query it, where
    /// the resultset is a list of JSON objects,
    /// which is always returned as JSON array
    /// </summary>
    public class RestEndPoint<DtoType> : java.lang.ObjectJava where DtoType : class
    {
        /// <summary>
        /// Used unchanged as the URL of every request; the query travels only in the body.
        /// </summary>
        public String mEndPointUrl;
        public JsonSerializer mSerializer;
        /// <summary>
        /// Passed to toObject for each result, so it must match DtoType for the casts to succeed.
        /// </summary>
        public java.lang.Class mDtoClass;
        /// <summary>
        /// The total number of attempts, not the number of extra retries: 2 means one call plus at
        /// most one repeat.
        /// </summary>
        public int mRetry;
        /// <summary>
        /// Time budget counted from the first attempt; after a failure beyond it, the exception is
        /// rethrown instead of retrying; 0 or less disables the limit.
        /// </summary>
        public int mMaxDurationMs;
        public String mMethod;
        private void initMembers()
        {
            mSerializer = new JsonSerializer();
            mRetry = 2; // try 2 times per default
            mMaxDurationMs = 5000; // 5 seconds
            mMethod = "POST";
        }
        public RestEndPoint(String endpointUrl, java.lang.Class dtoClass, bool post)
        {
            initMembers();
            mEndPointUrl = endpointUrl;
            mDtoClass = dtoClass;
            // The two-argument constructor passes true, so POST is the default.
            mMethod = (post ? "POST" : "GET");
        }
        public RestEndPoint(String endpointUrl, java.lang.Class dtoClass)
            : this(endpointUrl, dtoClass, true)
        {
        }
        public virtual VectorNS<DtoType> getCollection<TQuery>(TQuery query) where TQuery : class
        {
            String qd = mSerializer.toJson(query, (java.lang.Class)query.getClass()).ToString();
            long t0 = System.SystemJava.currentTimeMillis();
            VectorNS<DtoType> collection = new VectorNS<DtoType>();
            // query and repeat if necessary:
            String queryResult = queryJsonDataWithRetry(qd, mMethod, mRetry, mMaxDurationMs);
            long t1 = System.SystemJava.currentTimeMillis();
            // The response must be a JSON array; each element becomes one DTO in array order, so
            // an empty array yields an empty vector.
            JSONArray ja = new JSONArray(queryResult);
            // to object
            for (int i = 0, count = ja.Length(); i < count; i++)
            {
                JSONObject jo = ja.getJSONObject(i);
                DtoType dto = (DtoType) mSerializer.toObject(jo, mDtoClass);
                collection.addElement(dto);
            }
            return collection;
        }

        public virtual DtoType getSingle<TQuery>(TQuery query) where TQuery : class
        {
            // Delegates to getSingleJson, so both share the same query handling and response
            // parsing.
            return (DtoType) mSerializer.toObject(getSingleJson(query), mDtoClass);
        }
        public virtual JSONObject getSingleJson<TQuery>(TQuery query) where TQuery : class
        {
            // A null query sends an empty string, and queryJsonData then writes no body at all.
            String qd = (query != null ? mSerializer.toJson(query, (java.lang.Class)query.getClass()).ToString() : "");
            String jsonStr = queryJsonDataWithRetry(qd, mMethod, mRetry, mMaxDurationMs);
            return new JSONObject(jsonStr);
        }
        public virtual long getNumeric<TQuery>(TQuery query) where TQuery : class
        {
            String qd = mSerializer.toJson(query, (java.lang.Class)query.getClass()).ToString();
            String result = queryJsonDataWithRetry(qd, mMethod, mRetry, mMaxDurationMs);
            // The whole response text is parsed as a long; e.g. a body of 42 returns 42.
            return System.LongEx.longValue(java.lang.Long.valueOf(result));
        }

        /// <summary>
        /// Tries calling the RESTful service with retry
        /// attempts in case of errors, until the maximum
        /// duration is exceeded
        /// </summary>
        public virtual String queryJsonDataWithRetry(String data, String method, int retry, int maxDuration)
        {
            System.Exception ce = null;
            // Taken once before the loop, so the time limit covers all attempts together.
            long tstart = System.SystemJava.currentTimeMillis();
            for (int u=0; u < retry; ++u)
            {
                try
                {
                    return queryJsonData(data, method);
                }
                catch (System.Exception t)
                {
                    ce = t;
                    if (u >= retry)
                    {
                        throw t;
                    }
                    long dt = System.SystemJava.currentTimeMillis() - tstart;
                    // E.g. with a limit of 5000, a failure noticed after 6000 ms is rethrown at
                    // once, while one after 1000 ms leads to the next attempt.
                    if (maxDuration > 0 && dt > maxDuration)
                    {
                        throw t;
                    }
                }
            }
            // Reached when every attempt failed within the time limit; with retry 0 no call is
            // made, and the message holds null.
            throw new System.Exception("Post failed! " + ce);
        }
        public virtual String queryJsonData(String data, String method)
        {
            javax.microedition.io.HttpConnection nsconn = null;
            java.io.OutputStream os = null;
            java.io.DataInputStream dis = null;
            String finalUrl = mEndPointUrl;
            try
            {
                nsconn = (javax.microedition.io.HttpConnection)
                    javax.microedition.io.Connector.open(finalUrl, javax.microedition.io.Connector.READ_WRITE, true);
                nsconn.setRequestMethod(method);
                // The JSON content type is set even when no body is written.
                nsconn.setRequestProperty("Content-Type", "application/json");

                // Send out request data
                if (data != null && data.Length > 0)
                {
                    os = nsconn.openOutputStream();
                    // The body is sent as UTF-8 bytes, to match the UTF-8 decoding of the
                    // response.
                    os.write(data.getBytes("UTF-8"));
                }
                // Receive response data
                int rc = nsconn.getResponseCode();
                // Any other status, including other 2xx codes, becomes an IOException, which the
                // retry loop handles like any other failure.
                if (rc != 200)
                {
                    throw new java.io.IOException("HTTP response code: " + rc);
                }
                dis = nsconn.openDataInputStream();
                java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
                // The whole response is buffered before decoding, so multibyte UTF-8 characters
                // are never split between reads.
                FileIo.copyStreamContent(dis, baos);
                String retStr = java.lang.StringJava.createString(baos.toByteArray(), "UTF-8");
                return retStr;
            }
            finally
            {
                // Each close has its own try block, so a failure closing one resource neither
                // skips the remaining closes nor replaces the returned string or the original
                // exception.
                try
                {
                    if (os != null)
                    {
                        os.close();
                    }
                }
                catch (System.Exception e)
                {
                }
                try
                {
                    if (dis != null)
                    {
                        dis.close();
                    }
                }
                catch (System.Exception e)
                {
                }
                try
                {
                    if (nsconn != null)
                    {
                        nsconn.close();
                    }
                }
                catch (System.Exception e)
                {
                }
            }
        }

    }
}
