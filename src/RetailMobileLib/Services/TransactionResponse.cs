/*
 * Base of every reply of the store server's web service: the outcome of the request, a message
 * for the user, and what the caller should do next.
 */
using System;

namespace RetailMobileLib.Services
{
    [Serializable]
    public class TransactionResponse
    {
        private Status status;
        private string message;
        private FollowUp followUp;

        public Status Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public FollowUp FollowUp
        {
            get { return followUp; }
            set { followUp = value; }
        }
    }
}
