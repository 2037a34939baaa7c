/*
 * Carries a signature's width, height and list of path strings as plain settable properties; the
 * size stays text and nothing here parses or checks it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RetailMobileLib.Services 
{
    [Serializable]
    public class PaymentSignature
    {
        private string _width;
        private string _height;
        private List<string> _paths;

        public string Width
        {
            get => _width;
            set => _width = value;
        }
        public string Height
        {
            get => _height;
            set => _height = value;
        }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<string> Paths 
        { 
            get => _paths;
            set => _paths = value;
        }
    }
}
