namespace Vim25Api
{
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void ValidateCredentialsInGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void ValidateHostCompletedEventHandler(object sender, ValidateHostCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void ValidateMigrationCompletedEventHandler(object sender, ValidateMigrationCompletedEventArgs e);

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualAppVAppState
    {
        started,
        stopped,
        starting,
        stopping,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualDeviceConfigSpecFileOperation
    {
        create,
        destroy,
        replace,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualDeviceConfigSpecOperation
    {
        add,
        remove,
        edit,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualMachineConnectionState
    {
        connected,
        disconnected,
        orphaned,
        inaccessible,
        invalid,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public enum VirtualMachineFaultToleranceState
    {
        notConfigured,
        disabled,
        enabled,
        needSecondary,
        starting,
        running,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualMachineMovePriority
    {
        lowPriority,
        highPriority,
        defaultPriority,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualMachinePowerState
    {
        poweredOff,
        poweredOn,
        suspended,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualMachineRecordReplayState
    {
        recording,
        replaying,
        inactive,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualMachineRelocateTransformation
    {
        flat,
        sparse,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public enum VirtualMachineToolsStatus
    {
        toolsNotInstalled,
        toolsNotRunning,
        toolsOld,
        toolsOk,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public enum VirtualSCSISharing
    {
        noSharing,
        virtualSharing,
        physicalSharing,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void WaitForUpdatesCompletedEventHandler(object sender, WaitForUpdatesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void WaitForUpdatesExCompletedEventHandler(object sender, WaitForUpdatesExCompletedEventArgs e);

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public enum WeekOfMonth
    {
        first,
        second,
        third,
        fourth,
        last,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void XmlToCustomizationSpecItemCompletedEventHandler(object sender, XmlToCustomizationSpecItemCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void ZeroFillVirtualDisk_TaskCompletedEventHandler(object sender, ZeroFillVirtualDisk_TaskCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void queryDatacenterConfigOptionDescriptorCompletedEventHandler(object sender, queryDatacenterConfigOptionDescriptorCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void reloadVirtualMachineFromPath_TaskCompletedEventHandler(object sender, reloadVirtualMachineFromPath_TaskCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void setCustomValueCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    public delegate void unregisterVApp_TaskCompletedEventHandler(object sender, unregisterVApp_TaskCompletedEventArgs e);
}
