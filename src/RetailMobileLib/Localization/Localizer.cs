/*
 * Localizes Windows Forms screens and formats currency and quantity strings. A shared Visitor
 * walks a form's tree by reflection and builds a stable dotted name for each named object. Its two
 * subclasses either put resource strings into the Text properties or collect the existing Text
 * values into a ResourceFile. Each qualified name depends on a stack of ancestor names. The stack
 * is pushed and popped around every level of the walk, so the order of those calls inside Visit
 * matters. The static number formats are built once from the culture that is current when the
 * class is first used.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

using RetailMobileLib.Util;

namespace RetailMobileLib.Localization {
    public class Localizer {

        /// <summary>
        /// The field is volatile, so the double-checked lock in Instance cannot publish an instance
        /// that is only partly built.
        /// </summary>
        protected static volatile Localizer instance = null;
        private static object singletonLock = new object();
        public static Localizer Instance {
            get {
                // The outer null check avoids taking the lock on every read; the inner check stops
                // a second thread that waited on the lock from creating another instance.
                if (instance == null) {
                    lock(singletonLock) {
                        if (instance == null)
                            instance = new Localizer();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Currency format with no group separator, shared by every ToLocalCurrency call.
        /// </summary>
        public static NumberFormatInfo CurrencyFormat = new NumberFormatInfo();
        /// <summary>
        /// The array index is the number of decimal digits, 0 to 4, so QtyFormats[2] formats 12.5
        /// with two decimals; none of the five uses grouping.
        /// </summary>
        public static NumberFormatInfo[] QtyFormats = new NumberFormatInfo[] {
                new NumberFormatInfo(), new NumberFormatInfo(), new NumberFormatInfo(), new NumberFormatInfo(), new NumberFormatInfo(),
            };

        static Localizer() {
            // Cloning gives a writable copy, so clearing the group separator here does not change
            // the culture's own format object.
            CurrencyFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            CurrencyFormat.CurrencyGroupSeparator = "";

            QtyFormats[0] = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            QtyFormats[0].NumberDecimalDigits = 0;
            QtyFormats[0].NumberGroupSeparator = "";

            QtyFormats[1] = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            QtyFormats[1].NumberDecimalDigits = 1;
            QtyFormats[1].NumberGroupSeparator = "";

            QtyFormats[2] = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            QtyFormats[2].NumberDecimalDigits = 2;
            QtyFormats[2].NumberGroupSeparator = "";

            QtyFormats[3] = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            QtyFormats[3].NumberDecimalDigits = 3;
            QtyFormats[3].NumberGroupSeparator = "";

            QtyFormats[4] = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            QtyFormats[4].NumberDecimalDigits = 4;
            QtyFormats[4].NumberGroupSeparator = "";
        }

        public Localizer() {
        }

        /// <summary>
        /// Replaces the Text of every reachable object with the resource string keyed by its
        /// qualified name plus ".Text", where such a string exists.
        /// </summary>
        public void ApplyFormResources(object f) {
            new ApplyVisitor().Visit(f, 0);
        }

        public void GenerateFormResources(StreamWriter stream, Form f) {
            // The collected entries are written after a '#'-framed header that carries the form's
            // Name, so the output for several forms can go to one stream.
            ResourceFile rf = new ResourceFile("");
            new GenerateVisitor(rf).Visit(f, 0);
            stream.WriteLine();
            stream.WriteLine("#");
            stream.WriteLine("# " + f.Name);
            stream.WriteLine("#");
            rf.Write(stream);
        }

        /// <summary>
        /// Make things like column names non-localizable
        /// </summary>
        public static void MakeNonLocalizable(object o) {
            // Prefixes Name with "-", and getQualifiedName returns null for such names, so Visit
            // skips the object and all of its children. Objects without a Name property are left
            // unchanged.
            PropertyInfo nameInfo = o.GetType().GetProperty("Name");
            if (nameInfo == null)
                return;
            nameInfo.SetValue(o, "-" + nameInfo.GetValue(o, null), null);
        }

        public static string ToLocalCurrency(string amt) {
            // Input that fails to parse leaves amount at zero, so bad input comes back as a zero
            // currency string rather than as an exception.
            decimal amount = 0;
            try {
                amount = decimal.Parse(amt, CurrencyFormat);
            } catch {
            }
            return amount.ToString("C", CurrencyFormat);
        }

        public static string ToLocalQty(string qty, string qtyDecimals) {
            // If qtyDecimals is not an integer from 0 to 4, or qty does not parse, the exception
            // is caught and qty is returned unchanged. For example, with a "." decimal separator,
            // ("12.5", "2") gives "12.50", and ("12.5", "7") gives "12.5" as passed in.
            try {
                int decimals = int.Parse(qtyDecimals);
                decimal amount = decimal.Parse(qty, QtyFormats[decimals]);
                return amount.ToString("N", QtyFormats[decimals]);
            } catch {
                return qty;
            }
        }

        #region Visitors

        /// <summary>
        /// Base class for visitors that find all localizable objects in a form.
        /// <br>
        /// Handles all of the recursive visit and applying the visitor logic to
        /// form items in the HandleTextProperty() method.
        /// </summary>
        public class Visitor {
            /// <summary>
            /// A stack of the qualified names of the objects being visited, outermost first; the
            /// last entry is the parent of the object now being named.
            /// </summary>
            protected List<String> qualifiedNames;
            /// <summary>
            /// Set as a side effect of getQualifiedName, then pushed by pushQualifiedName, so the
            /// push must come after the name is computed.
            /// </summary>
            protected string currentName;
            /// <summary>
            /// Used to read the items of any Container found in a visited object's Components
            /// field.
            /// </summary>
            protected PropertyInfo containerComponentsProp;

            public Visitor() {
                qualifiedNames = new List<String>();
                containerComponentsProp = typeof(Container).GetProperty("Components");
            }

            public virtual void HandleTextProperty(object c, string name, PropertyInfo propInfo) {
            }

            /// <summary>
            /// Visit the children of an object, using reflection to treat things generically.
            /// Handles "Text" properties generically.
            /// </summary>
            public void Visit(Object c, int i) {
                // The skip happens before any name is computed or pushed, so the name stack stays
                // balanced.
                if (c is UpDownBase)    // Skip these; they aren't localizable
                    return;

                string name = getQualifiedName(c, i);
                // A null name means the object carries the "-" marker; its children are skipped
                // too, because nothing is pushed for them.
                if (name == null)
                    return;

                Type cType = c.GetType();

                if (c is TextBox) {
                    // This is a side effect of both visitors: every TextBox they reach gets
                    // auto-suggestion turned off on its window handle.
                    RetailMobileLib.Util.InputContext.SetAutoSuggestion(((TextBox)c).Handle, false);
                }

                // If we find a "Text" property, we can apply our visitor operation to it
                PropertyInfo textInfo = cType.GetProperty("Text");
                if (textInfo != null) {
                    HandleTextProperty(c, name, textInfo);
                }

                // Children are named under this object's qualified name until the matching pop at
                // the end of Visit.
                pushQualifiedName();

                // Handle properties that contain nested Containers or Components
                VisitProperty(c, "Menu", typeof(MainMenu));
                VisitProperty(c, "ContextMenu", typeof(ContextMenu));
                VisitPropertyCollection(c, "MenuItems", typeof(Menu.MenuItemCollection));
                VisitPropertyCollection(c, "Controls", typeof(Control.ControlCollection));
                VisitPropertyCollection(c, "Columns", typeof(ListView.ColumnHeaderCollection));

                // Handle lists of components in a form
                if (containerComponentsProp != null) {
                    // Looks for the designer's field named "components" on the object, public or
                    // not, and then reads that container's items through the reflected
                    // Container.Components property.
                    FieldInfo containerInfo = cType.GetField("components", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                    if (containerInfo != null) {
                        Container container = (Container)containerInfo.GetValue(c);
                        if (container != null) {
                            ICollection items = (ICollection)containerComponentsProp.GetValue(container, null);
                            int j = 0;
                            // Each component is indexed by its position, and that index is used
                            // only when the component needs a generated name.
                            foreach (Object o in items) {
                                // Visit this component's children
                                Visit(o, j++);
                            }
                        }
                    }
                }

                // Restores currentName to the parent's qualified name, or to an empty string at
                // the top level.
                popQualifiedName();
            }

            protected void VisitProperty(Object c, String propName, Type propType) {
                // The property is looked up by both name and return type, so a same-named property
                // of another type is not visited.
                PropertyInfo propInfo = c.GetType().GetProperty(propName, propType);
                if (propInfo != null) {
                    Object prop = propInfo.GetValue(c, null);
                    if (prop != null)
                        Visit(prop, 0);
                }
            }

            protected void VisitPropertyCollection(Object c, String propName, Type propType) {
                PropertyInfo propInfo = c.GetType().GetProperty(propName, propType);
                if (propInfo != null) {
                    // The property value is treated as an IList so that children can be visited by
                    // position, and the position serves as their fallback index.
                    IList props = (IList)propInfo.GetValue(c, null);
                    if (props != null) {
                        for (int i = 0; i < props.Count; i++) {
                            Visit(props[i], i);
                        }
                    }
                }
            }

            protected void pushQualifiedName() {
                qualifiedNames.Add(currentName);
            }

            protected void popQualifiedName() {
                // Removes the entry pushed for the object whose visit is finishing; every push in
                // Visit is paired with this call.
                qualifiedNames.RemoveAt(qualifiedNames.Count - 1);
                if (qualifiedNames.Count > 0) {
                    currentName = qualifiedNames[qualifiedNames.Count - 1];
                } else {
                    currentName = "";
                }
            }

            /// <summary>
            /// Generates a "Qualified" name for a given form component.
            //  <br>
            //  The objective is to create a unique name for each component that does not change between runs.
            /// </summary>
            protected string getQualifiedName(object c, int i) {
                PropertyInfo nameInfo = c.GetType().GetProperty("Name");
                // For example, a button named "okButton" on a form named "ConfigForm" gets
                // "ConfigForm.okButton", and its resource key is "ConfigForm.okButton.Text".
                if (nameInfo!=null && (currentName = (string) nameInfo.GetValue(c, null)) != null && currentName.Length > 0) {
                    // A Name that starts with "-" is the marker set by MakeNonLocalizable.
                    if (currentName.Length > 0 && '-'==currentName[0]) {
                        return null;
                    }
                } else {
                    // With no Name property, or a null or empty Name, the type name plus the child
                    // index is used, such as "ColumnHeader1" for the second column. Such names stay
                    // stable only while the child order stays the same.
                    currentName = c.GetType().Name + i;
                }
                int qn = qualifiedNames.Count - 1;
                if (qn >= 0) {
                    // Prefixes the parent's qualified name, which is taken from the top of the
                    // stack.
                    currentName = qualifiedNames[qualifiedNames.Count - 1] + "." + currentName;
                }
                return currentName;
            }
        }

        /// <summary>
        /// Visitor to localize forms
        /// </summary>
        public class ApplyVisitor : Visitor {

            public override void HandleTextProperty(object c, string name, PropertyInfo propInfo) {
                // A missing resource string returns null here, and the control then keeps its
                // current text.
                string localText = ResourceFileManager.GetString(name + ".Text");
                if (localText != null) {
                    propInfo.SetValue(c, localText, null);
                }
            }
        }

        /// <summary>
        /// Visitor to find all resource strings in a form
        /// </summary>
        public class GenerateVisitor : Visitor {
            protected ResourceFile rf;

            public GenerateVisitor(ResourceFile rf) {
                this.rf = rf;
            }

            public override void HandleTextProperty(object c, string name, PropertyInfo propInfo) {
                string text = (string)propInfo.GetValue(c, null);
                // Empty texts and texts that start with "-" are not written to the resource file.
                if (text != null && text.Length > 0 && text[0] != '-') {
                    rf.Add(name + ".Text", text);
                }
            }
        }

        #endregion
    }
}
