            /*
             * Names the three star colours; each star model and the target colour model carry one
             * of them.
             */
            namespace JalsaTia.Common.ParentalGate.Domain.Enumerates
            {
                public enum StarType
                {            
                    Blue,
                    Pink, 
                    Yellow,
                }
            }
