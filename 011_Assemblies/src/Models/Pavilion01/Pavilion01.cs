/*
 * Gives one access point to the pavilion's models, and fixes the season strings as the enum names
 * of Season.Winter and EventSeason.Normal. Each property reads the type's static instance on its
 * first access and returns the stored reference afterwards. If that read returns null, the next
 * access tries again.
 */
using UnityEngine;
using Models.Common;
using Models.Pavilion01.Enumerates;
using Models.Pavilion01.Taste;
using Models.Pavilion01.Decoration;
using ZennoVik;

namespace Models.Pavilion01
{
    public class Pavilion01
    {
        private Cake _cake = null;
        private Staff _staff = null;
        private Customer _customer = null;
        private Menu _menu = null;
        private Shop _shop = null;
        private Prepare _prepare = null;

        public static readonly string SEASON    = Season.Winter.ToString();
        public static readonly string EVENT_SEASON = EventSeason.Normal.ToString();

        public Cake cake {
            get
            {
                if (_cake == null)
                {
                    _cake = Cake.instance;
                }

                return _cake;
            }
        }

        public Staff staff {
            get
            {
                if (_staff == null)
                {
                    _staff = Staff.instance;
                }

                return _staff;
            }
        }

        public Customer customer {
            get
            {
                if (_customer == null)
                {
                    _customer = Customer.instance;
                }

                return _customer;
            }
        }

        public Menu menu {
            get
            {
                if (_menu == null)
                {
                    _menu = Menu.instance;
                }

                return _menu;
            }
        }

        public Shop shop {
            get
            {
                if (_shop == null)
                {
                    _shop = Shop.instance;
                }

                return _shop;
            }
        }

        public Prepare prepare {
            get
            {
                if (_prepare == null)
                {
                    _prepare = Prepare.instance;
                }

                return _prepare;
            }
        }
    }
}
