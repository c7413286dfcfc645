/*
 * Defines a two-level item model with type lookups, plus a factory that builds sample data in
 * memory. GetItems creates three top-level and three second-level items, each pointing at its own
 * type object. It then attaches the same three second-level instances to every top-level item, so
 * these objects are shared, not copied. Every call builds a new object graph, so changes made to
 * one result never appear in another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MvcApplication1.Models
{
    public class AllItems
    { 
        /// <summary>
        /// Lists start empty rather than null, so callers can Add straight away.
        /// </summary>
        public AllItems()
        {
            TopLevelItems = new List<TopLevelItem>();
            TopLevelItemTypes = new List<TopLevelItemType>();
            SecondLevelItems = new List<SecondLevelItem>();
            SecondLevelItemTypes = new List<SecondLevelItemType>();
        }
        public List<TopLevelItem> TopLevelItems { get; set; }
        public List<TopLevelItemType> TopLevelItemTypes { get; set; }
        public List<SecondLevelItem> SecondLevelItems { get; set; }
        public List<SecondLevelItemType> SecondLevelItemTypes { get; set; }
    }

    public class TopLevelItem
    { 

        /// <summary>
        /// The child list starts empty, so GetItems can Add to it without a null check.
        /// </summary>
        public TopLevelItem()
        {
            SecondLevelItems = new List<SecondLevelItem>();
        }

        public static AllItems GetItems()
        {
            AllItems _AllItems = new AllItems();

            // IDs restart at 1 in each list, so an ID is unique only within its own list.
            SecondLevelItemType slit1 = new SecondLevelItemType() { ID = 1, Description = "Item Type 2-1" };
            SecondLevelItemType slit2 = new SecondLevelItemType() { ID = 2, Description = "Item Type 2-2" };
            SecondLevelItemType slit3 = new SecondLevelItemType() { ID = 3, Description = "Item Type 2-3" };
           
            _AllItems.SecondLevelItemTypes.Add(slit1);
            _AllItems.SecondLevelItemTypes.Add(slit2);
            _AllItems.SecondLevelItemTypes.Add(slit3);

            // Dates are read from DateTime.Now at call time: called on day D, item 2-1 starts at
            // D+1 and ends one year after that, and items 2-2 and 2-3 follow at D+2 and D+3.
            SecondLevelItem item2_1 = new SecondLevelItem() { ID = 1, Description = "Item 2-1", StartDate = DateTime.Now.AddDays(1), EndDate = DateTime.Now.AddDays(1).AddYears(1), ItemType2 = slit1 };
            SecondLevelItem item2_2 = new SecondLevelItem() { ID = 2, Description = "Item 2-2", StartDate = DateTime.Now.AddDays(2), EndDate = DateTime.Now.AddDays(2).AddYears(1), ItemType2 = slit2 };
            SecondLevelItem item2_3 = new SecondLevelItem() { ID = 3, Description = "Item 2-3", StartDate = DateTime.Now.AddDays(3), EndDate = DateTime.Now.AddDays(3).AddYears(1), ItemType2 = slit3 };

            _AllItems.SecondLevelItems.Add(item2_1);
            _AllItems.SecondLevelItems.Add(item2_2);
            _AllItems.SecondLevelItems.Add(item2_3);

            TopLevelItemType tlit1 = new TopLevelItemType() { ID = 1, Description = "Item Type 1-1" };
            TopLevelItemType tlit2 = new TopLevelItemType() { ID = 2, Description = "Item Type 1-2" };
            TopLevelItemType tlit3 = new TopLevelItemType() { ID = 3, Description = "Item Type 1-3" };
            
            _AllItems.TopLevelItemTypes.Add(tlit1);
            _AllItems.TopLevelItemTypes.Add(tlit2);
            _AllItems.TopLevelItemTypes.Add(tlit3);

            // The objects added to AllItems.TopLevelItems below are these same references, so a
            // change through either path shows in both.
            TopLevelItem titem1 = new TopLevelItem() { ID = 1, Description="Item 1-1",ItemType=tlit1};
            TopLevelItem titem2 = new TopLevelItem() { ID = 2, Description = "Item 1-2", ItemType = tlit2 };
            TopLevelItem titem3 = new TopLevelItem() { ID = 3, Description = "Item 1-3", ItemType = tlit3 };
          
            _AllItems.TopLevelItems.Add(titem1);
            _AllItems.TopLevelItems.Add(titem2);
            _AllItems.TopLevelItems.Add(titem3);

            // All three top-level items receive the same three instances, so editing item2_1
            // through titem1 also changes what titem2 and titem3 hold.
            titem1.SecondLevelItems.Add(item2_1);
            titem1.SecondLevelItems.Add(item2_2);
            titem1.SecondLevelItems.Add(item2_3);

            titem2.SecondLevelItems.Add(item2_1);
            titem2.SecondLevelItems.Add(item2_2);
            titem2.SecondLevelItems.Add(item2_3);

            titem3.SecondLevelItems.Add(item2_1);
            titem3.SecondLevelItems.Add(item2_2);
            titem3.SecondLevelItems.Add(item2_3);

            return _AllItems;
        }

        public int ID { get; set; }
        public string Description { get; set; }
        public TopLevelItemType ItemType { get; set; }

        /// <summary>
        /// Holds references shared with AllItems.SecondLevelItems and with the other top-level
        /// items.
        /// </summary>
        public List<SecondLevelItem> SecondLevelItems { get; set; }

    }
    public class TopLevelItemType
    {

        
        public int ID { get; set; }
        public string Description { get; set; }

    }
    public class SecondLevelItem
    {


        public int ID { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Points at one of the shared SecondLevelItemType objects built in GetItems.
        /// </summary>
        public SecondLevelItemType ItemType2 { get; set; }

        /// <summary>
        /// In the sample data, EndDate is exactly one year after StartDate.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

    }

    public class SecondLevelItemType
    {


        public int ID { get; set; }
        public string Description { get; set; }

    }
}
