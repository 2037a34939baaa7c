/*
 * Exception for failed transactions that can carry a Status and a FollowUp besides its message and
 * optional inner exception.
 */
using System;
using RetailMobileLib.Localization;

namespace RetailMobileLib.Services {
    [Serializable]
    public class TransactionException : Exception {
        private Status status;
        public Status Status {
            get { return this.status; }
            set { this.status = value; }
        }

        private FollowUp followUp;
        public FollowUp FollowUp {
            get { return this.followUp; }
            set { this.followUp = value; }
        }

        /// <summary>
        /// Leaves Status and FollowUp at their type defaults.
        /// </summary>
        public TransactionException(string message)
            : base(message) {
        }

        public TransactionException(string message, Status status, FollowUp followUp)
            : base(message) {
            this.Status = status;
            this.FollowUp = followUp;
        }

        /// <summary>
        /// Keeps the underlying exception as InnerException while recording Status and FollowUp the
        /// same way as the three-argument constructor.
        /// </summary>
        public TransactionException(string message, Exception inner, Status status, FollowUp followUp)
            : base(message, inner) {
            this.Status = status;
            this.FollowUp = followUp;
        }
    }
}
