namespace Vim25Api
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event DestroyVffsCompletedEventHandler DestroyVffsCompleted {
            add {
                this.vx = ((DestroyVffsCompletedEventHandler)(System.Delegate.Combine(this.vx, value)));
            }
            remove {
                this.vx = ((DestroyVffsCompletedEventHandler)(System.Delegate.Remove(this.vx, value)));
            }
        }
        
        /// <remarks/>
        public event MountVffsVolumeCompletedEventHandler MountVffsVolumeCompleted {
            add {
                this.vy = ((MountVffsVolumeCompletedEventHandler)(System.Delegate.Combine(this.vy, value)));
            }
            remove {
                this.vy = ((MountVffsVolumeCompletedEventHandler)(System.Delegate.Remove(this.vy, value)));
            }
        }
        
        /// <remarks/>
        public event UnmountVffsVolumeCompletedEventHandler UnmountVffsVolumeCompleted {
            add {
                this.vz = ((UnmountVffsVolumeCompletedEventHandler)(System.Delegate.Combine(this.vz, value)));
            }
            remove {
                this.vz = ((UnmountVffsVolumeCompletedEventHandler)(System.Delegate.Remove(this.vz, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteVffsVolumeStateCompletedEventHandler DeleteVffsVolumeStateCompleted {
            add {
                this.wa = ((DeleteVffsVolumeStateCompletedEventHandler)(System.Delegate.Combine(this.wa, value)));
            }
            remove {
                this.wa = ((DeleteVffsVolumeStateCompletedEventHandler)(System.Delegate.Remove(this.wa, value)));
            }
        }
        
        /// <remarks/>
        public event RescanVffsCompletedEventHandler RescanVffsCompleted {
            add {
                this.wb = ((RescanVffsCompletedEventHandler)(System.Delegate.Combine(this.wb, value)));
            }
            remove {
                this.wb = ((RescanVffsCompletedEventHandler)(System.Delegate.Remove(this.wb, value)));
            }
        }
        
        /// <remarks/>
        public event QueryAvailableSsdsCompletedEventHandler QueryAvailableSsdsCompleted {
            add {
                this.wc = ((QueryAvailableSsdsCompletedEventHandler)(System.Delegate.Combine(this.wc, value)));
            }
            remove {
                this.wc = ((QueryAvailableSsdsCompletedEventHandler)(System.Delegate.Remove(this.wc, value)));
            }
        }
        
        /// <remarks/>
        public event SetNFSUserCompletedEventHandler SetNFSUserCompleted {
            add {
                this.wd = ((SetNFSUserCompletedEventHandler)(System.Delegate.Combine(this.wd, value)));
            }
            remove {
                this.wd = ((SetNFSUserCompletedEventHandler)(System.Delegate.Remove(this.wd, value)));
            }
        }
        
        /// <remarks/>
        public event ChangeNFSUserPasswordCompletedEventHandler ChangeNFSUserPasswordCompleted {
            add {
                this.we = ((ChangeNFSUserPasswordCompletedEventHandler)(System.Delegate.Combine(this.we, value)));
            }
            remove {
                this.we = ((ChangeNFSUserPasswordCompletedEventHandler)(System.Delegate.Remove(this.we, value)));
            }
        }
        
        /// <remarks/>
        public event QueryNFSUserCompletedEventHandler QueryNFSUserCompleted {
            add {
                this.wf = ((QueryNFSUserCompletedEventHandler)(System.Delegate.Combine(this.wf, value)));
            }
            remove {
                this.wf = ((QueryNFSUserCompletedEventHandler)(System.Delegate.Remove(this.wf, value)));
            }
        }
        
        /// <remarks/>
        public event ClearNFSUserCompletedEventHandler ClearNFSUserCompleted {
            add {
                this.wg = ((ClearNFSUserCompletedEventHandler)(System.Delegate.Combine(this.wg, value)));
            }
            remove {
                this.wg = ((ClearNFSUserCompletedEventHandler)(System.Delegate.Remove(this.wg, value)));
            }
        }
        
        /// <remarks/>
        public event TurnDiskLocatorLedOn_TaskCompletedEventHandler TurnDiskLocatorLedOn_TaskCompleted {
            add {
                this.wh = ((TurnDiskLocatorLedOn_TaskCompletedEventHandler)(System.Delegate.Combine(this.wh, value)));
            }
            remove {
                this.wh = ((TurnDiskLocatorLedOn_TaskCompletedEventHandler)(System.Delegate.Remove(this.wh, value)));
            }
        }
        
        /// <remarks/>
        public event TurnDiskLocatorLedOff_TaskCompletedEventHandler TurnDiskLocatorLedOff_TaskCompleted {
            add {
                this.wi = ((TurnDiskLocatorLedOff_TaskCompletedEventHandler)(System.Delegate.Combine(this.wi, value)));
            }
            remove {
                this.wi = ((TurnDiskLocatorLedOff_TaskCompletedEventHandler)(System.Delegate.Remove(this.wi, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsSsd_TaskCompletedEventHandler MarkAsSsd_TaskCompleted {
            add {
                this.wj = ((MarkAsSsd_TaskCompletedEventHandler)(System.Delegate.Combine(this.wj, value)));
            }
            remove {
                this.wj = ((MarkAsSsd_TaskCompletedEventHandler)(System.Delegate.Remove(this.wj, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsNonSsd_TaskCompletedEventHandler MarkAsNonSsd_TaskCompleted {
            add {
                this.wk = ((MarkAsNonSsd_TaskCompletedEventHandler)(System.Delegate.Combine(this.wk, value)));
            }
            remove {
                this.wk = ((MarkAsNonSsd_TaskCompletedEventHandler)(System.Delegate.Remove(this.wk, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsLocal_TaskCompletedEventHandler MarkAsLocal_TaskCompleted {
            add {
                this.wl = ((MarkAsLocal_TaskCompletedEventHandler)(System.Delegate.Combine(this.wl, value)));
            }
            remove {
                this.wl = ((MarkAsLocal_TaskCompletedEventHandler)(System.Delegate.Remove(this.wl, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsNonLocal_TaskCompletedEventHandler MarkAsNonLocal_TaskCompleted {
            add {
                this.wm = ((MarkAsNonLocal_TaskCompletedEventHandler)(System.Delegate.Combine(this.wm, value)));
            }
            remove {
                this.wm = ((MarkAsNonLocal_TaskCompletedEventHandler)(System.Delegate.Remove(this.wm, value)));
            }
        }
        
        /// <remarks/>
        public event ConfigureVFlashResourceEx_TaskCompletedEventHandler ConfigureVFlashResourceEx_TaskCompleted {
            add {
                this.wn = ((ConfigureVFlashResourceEx_TaskCompletedEventHandler)(System.Delegate.Combine(this.wn, value)));
            }
            remove {
                this.wn = ((ConfigureVFlashResourceEx_TaskCompletedEventHandler)(System.Delegate.Remove(this.wn, value)));
            }
        }
        
        /// <remarks/>
        public event HostConfigureVFlashResourceCompletedEventHandler HostConfigureVFlashResourceCompleted {
            add {
                this.wo = ((HostConfigureVFlashResourceCompletedEventHandler)(System.Delegate.Combine(this.wo, value)));
            }
            remove {
                this.wo = ((HostConfigureVFlashResourceCompletedEventHandler)(System.Delegate.Remove(this.wo, value)));
            }
        }
        
        /// <remarks/>
        public event HostRemoveVFlashResourceCompletedEventHandler HostRemoveVFlashResourceCompleted {
            add {
                this.wp = ((HostRemoveVFlashResourceCompletedEventHandler)(System.Delegate.Combine(this.wp, value)));
            }
            remove {
                this.wp = ((HostRemoveVFlashResourceCompletedEventHandler)(System.Delegate.Remove(this.wp, value)));
            }
        }
        
        /// <remarks/>
        public event HostConfigVFlashCacheCompletedEventHandler HostConfigVFlashCacheCompleted {
            add {
                this.wq = ((HostConfigVFlashCacheCompletedEventHandler)(System.Delegate.Combine(this.wq, value)));
            }
            remove {
                this.wq = ((HostConfigVFlashCacheCompletedEventHandler)(System.Delegate.Remove(this.wq, value)));
            }
        }
        
        /// <remarks/>
        public event HostGetVFlashModuleDefaultConfigCompletedEventHandler HostGetVFlashModuleDefaultConfigCompleted {
            add {
                this.wr = ((HostGetVFlashModuleDefaultConfigCompletedEventHandler)(System.Delegate.Combine(this.wr, value)));
            }
            remove {
                this.wr = ((HostGetVFlashModuleDefaultConfigCompletedEventHandler)(System.Delegate.Remove(this.wr, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateIpConfigCompletedEventHandler UpdateIpConfigCompleted {
            add {
                this.ws = ((UpdateIpConfigCompletedEventHandler)(System.Delegate.Combine(this.ws, value)));
            }
            remove {
                this.ws = ((UpdateIpConfigCompletedEventHandler)(System.Delegate.Remove(this.ws, value)));
            }
        }
        
        /// <remarks/>
        public event SelectVnicCompletedEventHandler SelectVnicCompleted {
            add {
                this.wt = ((SelectVnicCompletedEventHandler)(System.Delegate.Combine(this.wt, value)));
            }
            remove {
                this.wt = ((SelectVnicCompletedEventHandler)(System.Delegate.Remove(this.wt, value)));
            }
        }
        
        /// <remarks/>
        public event DeselectVnicCompletedEventHandler DeselectVnicCompleted {
            add {
                this.wu = ((DeselectVnicCompletedEventHandler)(System.Delegate.Combine(this.wu, value)));
            }
            remove {
                this.wu = ((DeselectVnicCompletedEventHandler)(System.Delegate.Remove(this.wu, value)));
            }
        }
        
        /// <remarks/>
        public event QueryNetConfigCompletedEventHandler QueryNetConfigCompleted {
            add {
                this.wv = ((QueryNetConfigCompletedEventHandler)(System.Delegate.Combine(this.wv, value)));
            }
            remove {
                this.wv = ((QueryNetConfigCompletedEventHandler)(System.Delegate.Remove(this.wv, value)));
            }
        }
        
        /// <remarks/>
        public event SelectVnicForNicTypeCompletedEventHandler SelectVnicForNicTypeCompleted {
            add {
                this.ww = ((SelectVnicForNicTypeCompletedEventHandler)(System.Delegate.Combine(this.ww, value)));
            }
            remove {
                this.ww = ((SelectVnicForNicTypeCompletedEventHandler)(System.Delegate.Remove(this.ww, value)));
            }
        }
    }
}
