/*
 * Collects the data of a license request in one hashtable and writes it as XML together with a
 * command name. The constructor fills the table with phone properties first. The typed setters
 * then store user tokens, transaction and content ids, in-app payment results, the short group id
 * and magic under fixed keys, and the getters read them back from that same table. toXml writes
 * every entry as a property element, passes names and values through a character whitelist, and
 * then adds the hex-encoded device id.
 */
using System;
using pelvabex.license.paymentapp;
using pelvabex.util;
using pelvabex.apps.common;
using shared.valderen.license.paymentapp;
using shared.valderen.util;

namespace pelvabex.license.payment
{
    public class ApemapLicenseRequest : org.xml.sax.helpers.DefaultHandler
    {
        /// <summary>
        /// Key under which all user tokens are stored as one joined string.
        /// </summary>
        public const String PropUserTokens = "usertokens";
        public String mCommand;
        public MyHashtable mProperties;
        private void initMembers()
        {
            mCommand = null;
            mProperties = new MyHashtable();
        }

        public ApemapLicenseRequest(String command)
        {
            initMembers();
            mCommand = command;
            // Phone data goes into the table at construction, so it is part of every request's
            // XML.
            pelvabex.apps.common.PhoneInfo.getPhone().appendProperties(mProperties);
        }
        public virtual void setUserTokens(String[] userTokens)
        {
            // The tokens are joined with ";" into a single table value, and getUserTokens splits
            // that value again.
            mProperties.put(PropUserTokens, CollectionHelper.concatValues(userTokens, ";"));
        }
        public virtual String[] getUserTokens()
        {
            String ut = (String)mProperties.get(PropUserTokens);
            // A missing or empty entry gives an empty array, never null.
            if (ut == null || ut.Length == 0)
            {
                return new String[0];
            }
            return StringHelper.split(ut, (char)59, 10);
        }
        public virtual String getCommand()
        {
            return mCommand;
        }
        public virtual void setTransactionId(String id)
        {
            mProperties.put("transactionid", id);
        }
        public virtual String getTransactionId()
        {
            String id = (String)mProperties.get("transactionid");
            return id;
        }
        public virtual String getContentId()
        {
            String contentid = (String)mProperties.get("contentid");
            if (contentid != null)
            {
                return contentid;
            }
            return null;
        }
        public virtual void setContentId(String contentId)
        {
            mProperties.put("contentid", contentId);
        }
        public virtual void setInAppPaymentResult(shared.valderen.services.IUserInfoService userInfoService, AppPaymentResult paymentResult)
        {
            // A null result leaves the table unchanged.
            if (paymentResult != null)
            {
                paymentResult.toHashtable(userInfoService, mProperties);
            }
        }
        public virtual AppPaymentResult getInAppPaymentResult()
        {
            String providerId = mProperties.getString("inapp.providerid");
            // A payment result is rebuilt from the table only when a provider id is present;
            // otherwise the caller gets null.
            if (providerId == null || providerId.Length == 0)
            {
                return null;
            }
            return new AppPaymentResult(mProperties);
        }
        public virtual void setGroupidshort(String groupIdShort)
        {
            mProperties.put("groupidshort", groupIdShort);
        }
        public virtual String getGroupidshort()
        {
            return (String)mProperties.get("groupidshort");
        }
        public virtual void setMagic(String magic)
        {
            mProperties.put("magic", magic);
        }
        public virtual String getMagic()
        {
            return (String)mProperties.get("magic");
        }
        public virtual MyHashtable getProperties()
        {
            // This is the live table, so changes made through it show up in toXml.
            return mProperties;
        }
        public virtual int getPhoneVendor()
        {
            return mProperties.getInt("pi.vendor");
        }
        public virtual void toXml(java.lang.StringBuffer sb)
        {
            sb.append("<ApemapLicenseRequest command=\"" + mCommand + "\" >\n");
            sb.append("    <properties>\n");
            // Properties appear in the hashtable's key enumeration order, not in the order they
            // were set.
            for (java.util.Enumeration<Object> values = mProperties.keys(); values.hasMoreElements(); )
            {
                Object key = values.nextElement();
                Object value = mProperties.get(key);
                // Keys and values are turned into strings and filtered, so e.g. a value a"b<c
                // becomes "a b c" and cannot end the attribute early.
                sb.append("        <property name=\"" + replaceNoneXmlCharacters(key + "") + "\" value=\"" + replaceNoneXmlCharacters(value + "") + "\"/>\n");
            }
            // The device id is written after the loop, so a table entry also named deviceid would
            // produce a second element.
            sb.append("        <property name=\"deviceid\" value=\"" + StringHelper.bytes2hex(ApplicationKeyBase.getDeviceId()) + "\"/>\n");
            sb.append("    </properties>\n");
            sb.append("</ApemapLicenseRequest>\n");
        }
        public static String replaceNoneXmlCharacters(String inp)
        {
            java.lang.StringBuilder sb = new java.lang.StringBuilder();
            for (int i = 0; i < inp.Length; i++)
            {
                char ch = inp.charAt(i);
                if (isValidXmlChar(ch))
                {
                    sb.append(ch);
                }
                else
                {
                    // Each rejected character becomes exactly one space, so the output keeps the
                    // input's length.
                    sb.append(" ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Accepts only ASCII letters, digits and : / . space ; , - _ @; quotes, angle brackets,
        /// ampersands and all non-ASCII characters such as umlauts return false.
        /// </summary>
        public static bool isValidXmlChar(char ch)
        {
            if ('A' <= ch && ch <= 'Z')
            {
                return true;
            }
            if ('a' <= ch && ch <= 'z')
            {
                return true;
            }
            if ('0' <= ch && ch <= '9')
            {
                return true;
            }
            switch (ch)
            {
                case ':':
                case '/':
                case '.':
                case ' ':
                case ';':
                case ',':
                case '-':
                case '_':
                case '@':
                    {
                        return true;
                    }

                default:
                    {
                        return false;
                    }
            }
        }
    }
}
