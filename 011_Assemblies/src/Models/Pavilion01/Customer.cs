/*
 * Holds one shared customer for the shop: a lazily created instance with a random type and a
 * status, from which sprite-sheet, image and voice-clip names are built. Reset rerolls the type
 * and returns status to Normal; the constructor calls it so the first read already has usable
 * values.
 */
using System.Collections.Generic;
using Extensions;
using ZennoVik;
using ZennoVik.Utilities;
using Models.Pavilion01.Enumerates;

namespace Models.Pavilion01 {
    
    public class Customer : Base {
        
        public CustomerType type;

        public CustomerStatus status;

        private static Customer _instance;

        private static Dictionary<CustomerType, string> fileNameSuffixMap = new Dictionary<CustomerType, string> {
            { CustomerType.A, "boy" },
            { CustomerType.B, "girl" },
            { CustomerType.C, "man" },
            { CustomerType.D, "woman" },
        };

        public static Customer instance {
            get {
                if (_instance == null) {
                    _instance = new Customer();
                }
                return _instance;
            }
        }

        private Customer () {
            Reset();
        }

        public string spriteSheetName {
            get {
                return "Pavilion01/Shop/{0}/Customer{1}".Sprintf(Pavilion01.SEASON, type.ToString());
            }
        }

        public string imageName {
            get {
                // The status is cast to its numeric value and the {1:D2} placeholder asks for two
                // digits, so type A with a status worth 3 gives customer_A_03.
                return "customer_{0}_{1:D2}".Sprintf(type.ToString(), (int)status);
            }
        }

        public void ChangeStatus (CustomerStatus status) {
            this.status = status;
        }

        public string CreateVoiceName(string audioClipName) {
            // A type absent from fileNameSuffixMap makes the indexer throw KeyNotFoundException.
            return "customer_{0}_{1}".Sprintf(fileNameSuffixMap[type], audioClipName);
        }

        public void Reset () {
            type = Enumerate.GetRandom<CustomerType>();
            status = CustomerStatus.Normal;
        }
    }
}
