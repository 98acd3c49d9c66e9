/*
 * Plain data object that carries user tokens and short group ids. The parameterless constructor
 * leaves both arrays null. The arrays are stored and returned by reference, so changes a caller
 * makes to them show in the object.
 */
using System;
using pelvabex.util;

namespace valderen.web.dto
{
    public class ConnectToUsertokenDto : java.lang.ObjectJava
    {
        public String[] userTokens;
        public long[] groupIdsShort;

        public ConnectToUsertokenDto(String[] userTokens, long[] groupIdsShort)
        {
            this.userTokens = userTokens;
            this.groupIdsShort = groupIdsShort;
        }

        public ConnectToUsertokenDto()
        {
        }

        public virtual String[] getUserTokens()
        {
            return userTokens;
        }
        public virtual void setUserTokens(String[] userTokens)
        {
            this.userTokens = userTokens;
        }

        public virtual long[] getGroupIdsShort()
        {
            return groupIdsShort;
        }

        public virtual void setGroupIdsShort(long[] groupIdsShort)
        {
            this.groupIdsShort = groupIdsShort;
        }
    }
}
