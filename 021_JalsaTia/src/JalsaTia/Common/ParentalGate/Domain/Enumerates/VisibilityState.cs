            /*
             * Stages of showing and hiding the gate: the views start an animation on Show and
             * Hide, and report Shown and Hidden when that animation ends.
             */
            namespace JalsaTia.Common.ParentalGate.Domain.Enumerates
            {
                public enum VisibilityState
                {
                    Show,
                    Shown,
                    Hide,
                    Hidden,
                }
            }
