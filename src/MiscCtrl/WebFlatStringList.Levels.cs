/*
 * Holds the style entries for each item level. Each Level.Object is an ItemProperties that also
 * records its Level number. Level.Collection renumbers every entry to its list position after each
 * Add, so entry i styles the items whose Level is i.
 */
using System;
using GfxLib;

namespace MiscCtrl
{
    partial class WebFlatStringList
    {
        public class Level
        {

            public class Object : ItemProperties
            {
                public int Level = 0;

                public Object()
                {

                }

                public override String ToString()
                {
                    return "Level " + this.Level.ToString();
                }
            }

            public class Collection : System.Collections.Generic.List<Object>
            {

                public void Add(Object item)
                {
                    base.Add(item);
                    SetLevel();
                }

                public void Add()
                {
                    Add(new Object());
                    SetLevel();
                }

                private void SetLevel()
                {
                    for (int i = 0; i < this.Count; i++)
                        this[i].Level = i;
                }

            }
        }

    }
}
