            /*
             * Identifies the parental gate screen when its analytics events are logged.
             */
            namespace JalsaTia.Common.ParentalGate.Domain.Enumerates
            {
                public enum SceneName
                {
                    ParentalGate,
                }
            }
