/*
 * Data the service contracts carry and nothing in this program reads: they hold what the server
 * sends and are handed on as they are.
 */
using System;

namespace RetailMobileLib.Services
{
    [Serializable]
    public class UserGroup : DynamicObject { }

    [Serializable]
    public class Device : DynamicObject { }

    [Serializable]
    public class DeviceSettings : DynamicObject { }

    [Serializable]
    public class Contact : DynamicObject { }

    [Serializable]
    public class ChoiceList { }

    public class DeviceConnectResponse : TransactionResponse { }
}

namespace RetailMobileLib
{
    [Serializable]
    public class Printer : Services.DynamicObject { }

    [Serializable]
    public class PaymentTerminal : Services.DynamicObject { }
}
