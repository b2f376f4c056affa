            /*
             * Outcome of an unlock attempt: not yet decided, passed, or failed, held by the unlock
             * state model.
             */
            namespace JalsaTia.Common.ParentalGate.Domain.Enumerates
            {
                public enum UnlockState
                {
                    None,
                    Succeed,
                    Failure
                }
            }
