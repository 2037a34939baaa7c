/*
 * A serializable record of one payment with no behaviour: a new instance starts with empty Items
 * and ExtendedFields, and every other member keeps its default (null strings, zero enum values,
 * false) until a caller sets it.
 */
using System;
using System.Collections.Generic;

namespace RetailMobileLib.Services
{
    [Serializable]
    public class Payment
    {
        public Payment()
        {
            ExtendedFields = new Dictionary<string, object>();
            Items = new List<string>();
        }

        public PaymentStatus PaymentStatus { get; set; }
        public PaymentType PaymentType { get; set; }
        public PaymentCaptureMethod PaymentCaptureMethod { get; set; }
        public PaymentTranType PaymentTranType { get; set; }
        public PaymentAVSStatus PaymentAVSStatus { get; set; }
        public PaymentCVVStatus PaymentCVVStatus { get; set; }
        /// <summary>
        /// Amount, Tax and Partial are held as text, and nothing here parses or checks their
        /// format.
        /// </summary>
        public string Amount { get; set; }
        public string Tax { get; set; }
        public string Partial { get; set; }
        public string TrackData { get; set; }
        public string InvoiceNo { get; set; }
        public string RefNo { get; set; }
        public string AuthCode { get; set; }
        public string CardType { get; set; }
        public string CardNum { get; set; }
        public string LastFour { get; set; }
        public string ExpDate { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string CVV { get; set; }
        public string CustId { get; set; }
        public string CreatedDate { get; set; }
        /// <summary>
        /// The public setter can replace the list made in the constructor, even with null.
        /// </summary>
        public List<string> Items { get; set; }
        public string Message { get; set; }
        public Dictionary<string, object> ExtendedFields;
        /// <summary>
        /// Nothing in the class ties this flag to Signature, so callers keep the two consistent.
        /// </summary>
        public bool SignatureRequired { get; set; }
        public PaymentSignature Signature { get; set; }
    }
}
