/*
 * Loads one component skin per component type from a skin assembly and applies the skins to a
 * component tree. ApplySkin restyles a component, hooks its events once, and recurses into what
 * Children returns. The hooks call Restyle again on state changes, and ApplySkin on controls added
 * later and popups when they open, so parts created after the first pass are styled too. Restyle
 * runs the skins from the base type down to the concrete type, and a set of components in progress
 * keeps a skin's own changes from starting a nested pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using VALNEVIK.Brivodex.UI.Controls.Custom.Validation;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Forms.Controls;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// Finds every component skin of the current skin's assembly by the type it skins, and applies them to a component
    /// and everything it holds, again when the component's state changes.
    /// </summary>
    public class SkinManager : ISkinManager
    {
        /// <summary>
        /// ToDictionary throws if two skin classes report the same ComponentType.
        /// </summary>
        private readonly Dictionary<Type, IComponentSkin> _skins;
        /// <summary>
        /// Filled lazily per concrete type and never cleared; a type with no skins caches an empty
        /// array.
        /// </summary>
        private readonly Dictionary<Type, IComponentSkin[]> _skinsByType = new Dictionary<Type, IComponentSkin[]>();
        /// <summary>
        /// A weak table marks hooked components by reference without keeping them alive after they
        /// are released.
        /// </summary>
        private readonly ConditionalWeakTable<object, object> _hooked = new ConditionalWeakTable<object, object>();
        private readonly HashSet<object> _restyling = new HashSet<object>();

        /// <summary>
        /// The assembly name is the skin's enum name after a fixed prefix; Assembly.Load throws if
        /// no such assembly can be found.
        /// </summary>
        public SkinManager(BrivodexSkin skin)
            : this(skin, Assembly.Load("Brivodex.UI.Component.Skin." + skin))
        {
        }

        public SkinManager(BrivodexSkin skin, Assembly skinAssembly)
        {
            CurrentSkin = skin;
            // Interfaces and abstract classes are skipped; each remaining skin type needs a
            // constructor that accepts this manager, or CreateInstance throws.
            _skins = skinAssembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(IComponentSkin).IsAssignableFrom(t))
                .Select(t => (IComponentSkin)Activator.CreateInstance(t, this))
                .ToDictionary(s => s.ComponentType);
        }

        public BrivodexSkin CurrentSkin { get; }
        public ISkinPalette SkinPalette { get; } = new ModernSkinPalette();
        public ISkinFont SkinFont { get; } = new ModernSkinFont();
        public ToolLayoutIcons ToolLayoutIcons { get; } = new ToolLayoutIcons();

        /// <summary>
        /// Applies the skins of the component's type and its base types; without event args also to everything
        /// the component holds.
        /// </summary>
        public void ApplySkin(object component, EventArgs e = null)
        {
            if (component == null)
            {
                return;
            }
            // Event paths pass their args, and then only this component is restyled; hooking and
            // recursion happen only on a full pass without args.
            Restyle(component, e);
            if (e != null)
            {
                return;
            }
            Hook(component);
            // The children are copied first, so a skin that adds or removes children during the
            // recursion does not break the enumeration.
            foreach (var child in Children(component).ToList())
            {
                ApplySkin(child);
            }
        }

        /// <summary>
        /// The skins of the type and of its base types, the base type's first.
        /// </summary>
        private IComponentSkin[] SkinsOf(Type type)
        {
            if (!_skinsByType.TryGetValue(type, out var skins))
            {
                var chain = new List<IComponentSkin>();
                // Walking from the type to object and inserting each found skin at the front puts
                // base skins first: for C derived from B derived from A, with skins for A and C
                // only, the result is A then C.
                for (var t = type; t != null; t = t.BaseType)
                {
                    if (_skins.TryGetValue(t, out var skin))
                    {
                        chain.Insert(0, skin);
                    }
                }
                _skinsByType[type] = skins = chain.ToArray();
            }
            return skins;
        }

        /// <summary>
        /// Styles the component again; a change made by its own rules does not start another pass.
        /// </summary>
        private void Restyle(object component, EventArgs e = null)
        {
            // Add returns false when the component is already being styled, which ends the nested
            // call.
            if (!_restyling.Add(component))
            {
                return;
            }
            try
            {
                foreach (var skin in SkinsOf(component.GetType()))
                {
                    skin.Apply(component, e);
                }
            }
            finally
            {
                // The component is released even when a skin throws, so later passes still run.
                _restyling.Remove(component);
            }
        }

        /// <summary>
        /// Styles the component again when its state changes, and styles what is added to it later; a drop-down
        /// takes its owner's renderer when it opens (Mono does not hand it on).
        /// </summary>
        private void Hook(object component)
        {
            // Each component is hooked at most once, however often ApplySkin reaches it.
            if (_hooked.TryGetValue(component, out _))
            {
                return;
            }
            _hooked.Add(component, null);
            switch (component)
            {
                case Control control:
                    // The state events are wired only when some skin exists for the control's type
                    // chain; these handlers drop the event args and restyle with none.
                    if (SkinsOf(control.GetType()).Length > 0)
                    {
                        EventHandler restyle = (s, a) => Restyle(control);
                        MouseEventHandler restyleMouse = (s, a) => Restyle(control);
                        control.MouseEnter += restyle;
                        control.MouseLeave += restyle;
                        control.MouseDown += restyleMouse;
                        control.MouseUp += restyleMouse;
                        control.Enter += restyle;
                        control.Leave += restyle;
                        control.EnabledChanged += restyle;
                        control.TextChanged += restyle;
                        control.VisibleChanged += restyle;
                    }
                    if (control is IControlState stateful)
                    {
                        stateful.CurrentStateChanged += (s, a) => Restyle(control);
                    }
                    // A control added later gets a full pass, including hooking and its own
                    // children.
                    control.ControlAdded += (s, a) => ApplySkin(a.Control);
                    if (control is BaseEntityComboBox comboBox)
                    {
                        comboBox.Popup += (s, a) => ApplySkin(comboBox.PopupForm);
                    }
                    if (control is PopupBaseEdit popupEdit)
                    {
                        popupEdit.Popup += (s, a) => ApplySkin(popupEdit.PopupForm);
                    }
                    break;
                case BarManager barManager:
                    // The draw args reach the skins, which can act on them through event-aware
                    // rules.
                    barManager.CustomDrawItem += (s, a) => Restyle(barManager, a);
                    break;
                case BarItem barItem:
                    barItem.ItemClick += (s, a) => Restyle(barItem, a);
                    break;
                case ToolStripDropDownItem dropDownItem:
                    dropDownItem.DropDownOpening += (s, a) =>
                    {
                        // An item not yet placed on a strip has no owner, so its drop-down keeps
                        // its own renderer.
                        if (dropDownItem.Owner != null)
                        {
                            dropDownItem.DropDown.Renderer = dropDownItem.Owner.Renderer;
                        }
                    };
                    break;
            }
        }

        /// <summary>
        /// What a component holds: child controls, tool-strip items and drop-down items, bar items, grid views,
        /// repository items and tooltip controllers.
        /// </summary>
        private static IEnumerable<object> Children(object component)
        {
            // The first matching case wins. ToolStrip comes before Control so strips give their
            // items rather than their child controls, and BaseEdit comes before BaseControl so
            // editors add their Properties.
            switch (component)
            {
                case ToolStrip toolStrip:
                    return toolStrip.Items.Cast<object>();
                case ToolStripDropDownItem dropDownItem:
                    return dropDownItem.DropDownItems.Cast<object>();
                case BarDockControl barDock:
                    return new object[] { barDock.Manager };
                case BarManager barManager:
                    return barManager.Items;
                case GridControl grid:
                    // A grid gives its main view, that view's column editors and its child
                    // controls.
                    return new object[] { grid.MainView }.Concat(Children(grid.MainView)).Concat(grid.Controls.Cast<object>());
                case GridView view:
                    // Only columns that have an editor assigned are returned.
                    return view.Columns.Select(c => c.ColumnEdit).Where(r => r != null);
                case RepositoryItemGridLookUpEdit lookUp:
                    return new object[] { lookUp.View };
                case CusBlinky blinky:
                    return new object[] { blinky.TipWindow };
                case BaseEdit edit:
                    // Missing tooltip controllers and context menus are appended as nulls and then
                    // filtered out.
                    return edit.Controls.Cast<object>().Append(edit.Properties).Append(edit.ToolTipController).Append(edit.ContextMenuStrip).Where(c => c != null);
                case BaseControl control:
                    return control.Controls.Cast<object>().Append(control.ToolTipController).Append(control.ContextMenuStrip).Where(c => c != null);
                case Control control:
                    return control.Controls.Cast<object>().Append(control.ContextMenuStrip).Where(c => c != null);
                default:
                    return Enumerable.Empty<object>();
            }
        }
    }
}
