/*
 * A WebClient that gives every request it creates a timeout, 5000 milliseconds unless Timeout is
 * changed before the request.
 */
using valderen;
using System;
using System.Net;

namespace dradevex
{
    public class WebClientTimeout : WebClient
    {
        public WebClientTimeout()
        {
            Timeout = 5000;
        }
        public int Timeout { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            result.Timeout = this.Timeout;

            return result;
        }

    }
}
