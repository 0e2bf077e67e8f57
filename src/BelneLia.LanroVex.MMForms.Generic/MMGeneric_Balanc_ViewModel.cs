/*
 * Exposes a tab page's balance outputs as read-only values that views can bind to, and keeps the
 * unit of measure of three pairs of output paths in step. The static constructor registers one
 * declaration per property, tying it to one data path or to a primary path plus extra paths; two
 * further declarations are logical tests that yield visibility flags. Each getter hands its
 * declaration to the base GetValue. On the first data update, OnUpdateData creates one data watch
 * per path in the pairs, each watching that path's "uom" value. When a watched unit changes, its
 * handler copies that unit onto the partner path. Unload detaches and releases all six watches.
 */
using BelneLia.BravilioCxs.CxsViewModel;
using BelneLia.LanroVex.MMControls;
using System;

namespace BelneLia.LanroVex.MMForms.Generic
{
    /// <summary>
    /// All instance state beyond the base class is the six watches; every displayed value is read
    /// through the declarations registered in the static constructor, so nothing here caches data.
    /// </summary>
    public class MMGeneric_Balanc_ViewModel : MMTabPageViewModel
    {
        /// <summary>
        /// These static declarations are assigned only in the static constructor, which runs before
        /// any instance is created, so the getters never see them unset.
        /// </summary>
        public static readonly CxvPropertyDeclaration lbtuMolTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolOutTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolInTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolGenTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolRelTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassInNcon_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassOutNcon_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassGenNcon_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassRelNcon_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassInConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassOutConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassGenConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassRelConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolInConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolOutConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolGenConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtMolRelConv_var1_Property;

        public static readonly CxvPropertyDeclaration txtEnthInTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtEnthOutTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtEnthGenTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtEnthRelTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassInTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassOutTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassGenTot_var1_Property;

        public static readonly CxvPropertyDeclaration txtMassRelTot_var1_Property;

        /// <summary>
        /// The lbtu-named declarations are the only ones registered with extra data paths; each
        /// lists the same four paths that the four matching txt-named properties bind to
        /// individually.
        /// </summary>
        public static readonly CxvPropertyDeclaration lbtuMassTot_var1_Property;

        public static readonly CxvPropertyDeclaration lbtuEnthTop_var1_Property;

        public static readonly CxvPropertyDeclaration lbtuMolConv_var1_Property;

        public static readonly CxvPropertyDeclaration lbtuMassConv_var1_Property;

        public static readonly CxvPropertyDeclaration lbtuMassNcon_var1_Property;

        /// <summary>
        /// Unlike the declarations above, these two are not readonly, yet the shown code assigns
        /// them only in the static constructor.
        /// </summary>
        public static CxvPropertyDeclaration GeneratedVisible_Property;

        public static CxvPropertyDeclaration ExtraRowVisible_Property;

        /// <summary>
        /// Watches come in in/out pairs: pair 1 holds the first mole paths, pair 2 the mass paths,
        /// pair 3 the enthalpy paths; each field stays null if its path did not expand, and Unload
        /// relies on that.
        /// </summary>
        private ICxsDataWatch _inWatch1;

        private ICxsDataWatch _outWatch1;

        private ICxsDataWatch _inWatch2;

        private ICxsDataWatch _outWatch2;

        private ICxsDataWatch _inWatch3;

        private ICxsDataWatch _outWatch3;

        /// <summary>
        /// Like every getter below, this returns whatever the base GetValue yields for the
        /// declaration, typed as object, and it has no setter; this one's declaration covers the
        /// four mole paths listed in the static constructor.
        /// </summary>
        public object lbtuMolTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.lbtuMolTot_var1_Property);
            }
        }

        /// <summary>
        /// The getters for the individual values differ only in which declaration they pass; each
        /// maps to a single data path.
        /// </summary>
        public object txtMolOutTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolOutTot_var1_Property);
            }
        }

        public object txtMolInTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolInTot_var1_Property);
            }
        }

        public object txtMolGenTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolGenTot_var1_Property);
            }
        }

        public object txtMolRelTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolRelTot_var1_Property);
            }
        }

        public object txtMassInNcon_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassInNcon_var1_Property);
            }
        }

        public object txtMassOutNcon_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassOutNcon_var1_Property);
            }
        }

        public object txtMassGenNcon_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassGenNcon_var1_Property);
            }
        }

        public object txtMassRelNcon_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassRelNcon_var1_Property);
            }
        }

        public object txtMassInConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassInConv_var1_Property);
            }
        }

        public object txtMassOutConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassOutConv_var1_Property);
            }
        }

        public object txtMassGenConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassGenConv_var1_Property);
            }
        }

        public object txtMassRelConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassRelConv_var1_Property);
            }
        }

        public object txtMolInConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolInConv_var1_Property);
            }
        }

        public object txtMolOutConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolOutConv_var1_Property);
            }
        }

        public object txtMolGenConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolGenConv_var1_Property);
            }
        }

        public object txtMolRelConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMolRelConv_var1_Property);
            }
        }

        public object txtEnthInTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtEnthInTot_var1_Property);
            }
        }

        public object txtEnthOutTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtEnthOutTot_var1_Property);
            }
        }

        public object txtEnthGenTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtEnthGenTot_var1_Property);
            }
        }

        public object txtEnthRelTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtEnthRelTot_var1_Property);
            }
        }

        public object txtMassInTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassInTot_var1_Property);
            }
        }

        public object txtMassOutTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassOutTot_var1_Property);
            }
        }

        public object txtMassGenTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassGenTot_var1_Property);
            }
        }

        public object txtMassRelTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.txtMassRelTot_var1_Property);
            }
        }

        /// <summary>
        /// The remaining lbtu getters read declarations whose primary path is one of the group's In
        /// values, with the Out, Gen and Rel paths as extras.
        /// </summary>
        public object lbtuMassTot_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.lbtuMassTot_var1_Property);
            }
        }

        public object lbtuEnthTop_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.lbtuEnthTop_var1_Property);
            }
        }

        public object lbtuMolConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.lbtuMolConv_var1_Property);
            }
        }

        public object lbtuMassConv_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.lbtuMassConv_var1_Property);
            }
        }

        public object lbtuMassNcon_var1
        {
            get
            {
                return  this.GetValue(MMGeneric_Balanc_ViewModel.lbtuMassNcon_var1_Property);
            }
        }

        /// <summary>
        /// Returns the result of the And of the two tests registered for GeneratedVisible in the
        /// static constructor.
        /// </summary>
        public object GeneratedVisible
        {
            get
            {
                return this.GetValue(GeneratedVisible_Property);
            }
        }

        /// <summary>
        /// Returns the result of the single test registered for ExtraRowVisible, which checks one
        /// path against DBNull.
        /// </summary>
        public object ExtraRowVisible
        {
            get
            {
                return this.GetValue(ExtraRowVisible_Property);
            }
        }

        /// <summary>
        /// The base update runs first, so IsInitialUpdate and path expansion reflect the base
        /// class's state before any watch is set up.
        /// </summary>
        protected override void OnUpdateData()
        {
            base.OnUpdateData();
            // Watches are built only on the first update; later updates skip this block, so
            // repeated updates do not add duplicate watches or attach handlers more than once.
            if (base.IsInitialUpdate)
            {
                // If the path does not expand to a non-empty string, no watch is made and the
                // field stays null, so this pair's unit is then only synced from the other side's
                // handler, if that watch exists.
                string moleInPath = base.ExpandDataPath("@main.Output.BAL_MOLI_TFL");
                if (!string.IsNullOrEmpty(moleInPath))
                {
                    // Each watch tracks only the "uom" value of its one path, so its handler runs
                    // on unit changes for that path.
                    this._inWatch1 = base.CreateCxsWatch();
                    this._inWatch1.AddWatch(moleInPath, "uom");
                    // The value read is thrown away; the property is accessed once before the
                    // handler is attached.
                    _ = this._inWatch1.Values;
                    // Attaching after the Values read means the handler is subscribed only after
                    // the watch has been set up and read once.
                    this._inWatch1.ValuesChanged += this._inWatch1_ValuesChanged;
                }

                // The same create, read and subscribe steps repeat for the other five paths; only
                // the first three pairs of mole, mass and enthalpy paths are watched, and the
                // Conv, Ncon, Gen and Rel paths get no unit syncing.
                string moleOutPath = base.ExpandDataPath("@main.Output.BAL_MOLO_TFL");
                if (!string.IsNullOrEmpty(moleOutPath))
                {
                    this._outWatch1 = base.CreateCxsWatch();
                    this._outWatch1.AddWatch(moleOutPath, "uom");
                    _ = this._outWatch1.Values;
                    this._outWatch1.ValuesChanged += this._outWatch1_ValuesChanged;
                }

                string massInPath = base.ExpandDataPath("@main.Output.BAL_MASI_TFL");
                if (!string.IsNullOrEmpty(massInPath))
                {
                    this._inWatch2 = base.CreateCxsWatch();
                    this._inWatch2.AddWatch(massInPath, "uom");
                    _ = this._inWatch2.Values;
                    this._inWatch2.ValuesChanged += this._inWatch2_ValuesChanged;
                }

                string massOutPath = base.ExpandDataPath("@main.Output.BAL_MASO_TFL");
                if (!string.IsNullOrEmpty(massOutPath))
                {
                    this._outWatch2 = base.CreateCxsWatch();
                    this._outWatch2.AddWatch(massOutPath, "uom");
                    _ = this._outWatch2.Values;
                    this._outWatch2.ValuesChanged += this._outWatch2_ValuesChanged;
                }

                // The enthalpy pair mixes a TOT_ path for In with a BAL_ path for Out, matching
                // the primary and first extra path of the enthalpy lbtu declaration.
                string enthInPath = base.ExpandDataPath("@main.Output.TOT_ENTH_ABS");
                if (!string.IsNullOrEmpty(enthInPath))
                {
                    this._inWatch3 = base.CreateCxsWatch();
                    this._inWatch3.AddWatch(enthInPath, "uom");
                    _ = this._inWatch3.Values;
                    this._inWatch3.ValuesChanged += this._inWatch3_ValuesChanged;
                }

                string enthOutPath = base.ExpandDataPath("@main.Output.BAL_ENTH_OUT");
                if (!string.IsNullOrEmpty(enthOutPath))
                {
                    this._outWatch3 = base.CreateCxsWatch();
                    this._outWatch3.AddWatch(enthOutPath, "uom");
                    _ = this._outWatch3.Values;
                    this._outWatch3.ValuesChanged += this._outWatch3_ValuesChanged;
                }
            }
        }

        /// <summary>
        /// Runs when the enthalpy Out unit changes and pushes that unit onto the In path, so the
        /// Out side wins when it is the one that changed.
        /// </summary>
        private void _outWatch3_ValuesChanged(object sender, EventArgs e)
        {
            // The "as string" casts turn a null or non-string unit into null, which the test below
            // treats as empty, so no write happens.
            string inUnit = ExpandDataPathAndGet("@main.Output.TOT_ENTH_ABS", "uom") as string;
            string outUnit = ExpandDataPathAndGet("@main.Output.BAL_ENTH_OUT", "uom") as string;
            // The inequality test stops a ping-pong: after this handler copies a unit, the
            // partner's handler sees matching units and writes nothing. For example, if In is "A"
            // and Out changes to "B", In is set to "B"; if that set fires the In watch, it finds
            // "B" on both and does nothing.
            if (!string.IsNullOrEmpty(inUnit) && !string.IsNullOrEmpty(outUnit) && outUnit != inUnit)
            {
                // Writing the In unit may in turn raise the In watch's ValuesChanged; the equality
                // check above ends the chain.
                ExpandDataPathAndSet("@main.Output.TOT_ENTH_ABS", "uom", outUnit);
            }
        }

        /// <summary>
        /// Mirror of the Out handler: when the enthalpy In unit changes, the In unit is copied to
        /// the Out path.
        /// </summary>
        private void _inWatch3_ValuesChanged(object sender, EventArgs e)
        {
            string inUnit = ExpandDataPathAndGet("@main.Output.TOT_ENTH_ABS", "uom") as string;
            string outUnit = ExpandDataPathAndGet("@main.Output.BAL_ENTH_OUT", "uom") as string;
            if (!string.IsNullOrEmpty(inUnit) && !string.IsNullOrEmpty(outUnit) && outUnit != inUnit)
            {
                ExpandDataPathAndSet("@main.Output.BAL_ENTH_OUT", "uom", inUnit);
            }
        }

        /// <summary>
        /// The mass pair follows the same rule: the Out handler copies the Out unit to the In path
        /// only when both are set and differ.
        /// </summary>
        private void _outWatch2_ValuesChanged(object sender, EventArgs e)
        {
            string inUnit = ExpandDataPathAndGet("@main.Output.BAL_MASI_TFL", "uom") as string;
            string outUnit = ExpandDataPathAndGet("@main.Output.BAL_MASO_TFL", "uom") as string;
            if (!string.IsNullOrEmpty(inUnit) && !string.IsNullOrEmpty(outUnit) && outUnit != inUnit)
            {
                ExpandDataPathAndSet("@main.Output.BAL_MASI_TFL", "uom", outUnit);
            }
        }

        /// <summary>
        /// When the mass In unit changes, it is copied to the Out path under the same non-empty and
        /// not-equal conditions.
        /// </summary>
        private void _inWatch2_ValuesChanged(object sender, EventArgs e)
        {
            string inUnit = ExpandDataPathAndGet("@main.Output.BAL_MASI_TFL", "uom") as string;
            string outUnit = ExpandDataPathAndGet("@main.Output.BAL_MASO_TFL", "uom") as string;
            if (!string.IsNullOrEmpty(inUnit) && !string.IsNullOrEmpty(outUnit) && outUnit != inUnit)
            {
                ExpandDataPathAndSet("@main.Output.BAL_MASO_TFL", "uom", inUnit);
            }
        }

        /// <summary>
        /// For the first mole pair, a change on the Out side sets the In unit to match it.
        /// </summary>
        private void _outWatch1_ValuesChanged(object sender, EventArgs e)
        {
            string inUnit = ExpandDataPathAndGet("@main.Output.BAL_MOLI_TFL", "uom") as string;
            string outUnit = ExpandDataPathAndGet("@main.Output.BAL_MOLO_TFL", "uom") as string;
            if (!string.IsNullOrEmpty(inUnit) && !string.IsNullOrEmpty(outUnit) && outUnit != inUnit)
            {
                ExpandDataPathAndSet("@main.Output.BAL_MOLI_TFL", "uom", outUnit);
            }
        }

        /// <summary>
        /// Each handler ignores sender and the event arguments and re-reads both units by path, so
        /// it acts on the current stored units rather than on what the event carries.
        /// </summary>
        private void _inWatch1_ValuesChanged(object sender, EventArgs e)
        {
            string inUnit = ExpandDataPathAndGet("@main.Output.BAL_MOLI_TFL", "uom") as string;
            string outUnit = ExpandDataPathAndGet("@main.Output.BAL_MOLO_TFL", "uom") as string;
            // If either unit is empty or missing, the pair is left as it is, even if the other
            // side has a unit.
            if (!string.IsNullOrEmpty(inUnit) && !string.IsNullOrEmpty(outUnit) && outUnit != inUnit)
            {
                // The write goes through ExpandDataPathAndSet with the unexpanded path, the same
                // way the units were read above.
                ExpandDataPathAndSet("@main.Output.BAL_MOLO_TFL", "uom", inUnit);
            }
        }

        /// <summary>
        /// Releases the watches made in OnUpdateData; each is checked for null because a path that
        /// did not expand never got a watch.
        /// </summary>
        public override void Unload()
        {
            // The base class is unloaded before the watches here are released.
            base.Unload();
            if (this._inWatch1 != null)
            {
                // The handler is detached before the watch is unloaded, so no ValuesChanged from
                // this watch reaches the handler during or after its unload.
                this._inWatch1.ValuesChanged -= this._inWatch1_ValuesChanged;
                this._inWatch1.Unload();
                // Setting the field to null makes a second Unload call skip this watch instead of
                // unloading it twice.
                this._inWatch1 = null;
            }

            if (this._outWatch1 != null)
            {
                this._outWatch1.ValuesChanged -= this._outWatch1_ValuesChanged;
                this._outWatch1.Unload();
                this._outWatch1 = null;
            }

            if (this._inWatch2 != null)
            {
                this._inWatch2.ValuesChanged -= this._inWatch2_ValuesChanged;
                this._inWatch2.Unload();
                this._inWatch2 = null;
            }

            if (this._outWatch2 != null)
            {
                this._outWatch2.ValuesChanged -= this._outWatch2_ValuesChanged;
                this._outWatch2.Unload();
                this._outWatch2 = null;
            }

            if (this._inWatch3 != null)
            {
                this._inWatch3.ValuesChanged -= this._inWatch3_ValuesChanged;
                this._inWatch3.Unload();
                this._inWatch3 = null;
            }

            if (this._outWatch3 != null)
            {
                this._outWatch3.ValuesChanged -= this._outWatch3_ValuesChanged;
                this._outWatch3.Unload();
                this._outWatch3 = null;
            }
        }
        /// <summary>
        /// Runs once per type before first use and fills every static declaration; each Register
        /// call ties a property name and this type to either a variable property on data paths or a
        /// logical property built from tests.
        /// </summary>
        static MMGeneric_Balanc_ViewModel()
        {
            // The primary path and three extras here are exactly the paths of txtMolInTot,
            // txtMolOutTot, txtMolGenTot and txtMolRelTot, in that order.
            lbtuMolTot_var1_Property = CxvPropertyDeclaration.Register("lbtuMolTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MOLI_TFL",
                ExtraDataPaths = 
		{
			"@main.Output.BAL_MOLO_TFL",
			"@main.Output.BAL_MOLG_TFL",
			"@main.Output.BAL_MOLR_TFL"
		}
            });
            // The individual mole values: In and Out are the pair whose units the first two
            // watches keep equal.
            txtMolOutTot_var1_Property = CxvPropertyDeclaration.Register("txtMolOutTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MOLO_TFL"
            });
            txtMolInTot_var1_Property = CxvPropertyDeclaration.Register("txtMolInTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MOLI_TFL"
            });
            txtMolGenTot_var1_Property = CxvPropertyDeclaration.Register("txtMolGenTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MOLG_TFL"
            });
            txtMolRelTot_var1_Property = CxvPropertyDeclaration.Register("txtMolRelTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MOLR_TFL"
            });
            // The Ncon mass values bind to the BAL_NNC* paths; the first of these, BAL_NNCI_FLW,
            // also drives ExtraRowVisible.
            txtMassInNcon_var1_Property = CxvPropertyDeclaration.Register("txtMassInNcon_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_NNCI_FLW"
            });
            txtMassOutNcon_var1_Property = CxvPropertyDeclaration.Register("txtMassOutNcon_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_NNCO_FLW"
            });
            txtMassGenNcon_var1_Property = CxvPropertyDeclaration.Register("txtMassGenNcon_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_NNCG_FLW"
            });
            txtMassRelNcon_var1_Property = CxvPropertyDeclaration.Register("txtMassRelNcon_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_NNCR_FLW"
            });
            // The Conv groups take their In and Rel values from TOT_ paths and their Out and Gen
            // values from BAL_ paths; none of these paths is watched for unit changes.
            txtMassInConv_var1_Property = CxvPropertyDeclaration.Register("txtMassInConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_MASS_ABS"
            });
            txtMassOutConv_var1_Property = CxvPropertyDeclaration.Register("txtMassOutConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MASO_FLW"
            });
            txtMassGenConv_var1_Property = CxvPropertyDeclaration.Register("txtMassGenConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MASG_FLW"
            });
            txtMassRelConv_var1_Property = CxvPropertyDeclaration.Register("txtMassRelConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_MASS_REL"
            });
            txtMolInConv_var1_Property = CxvPropertyDeclaration.Register("txtMolInConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_MOLE_ABS"
            });
            txtMolOutConv_var1_Property = CxvPropertyDeclaration.Register("txtMolOutConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MOLO_FLW"
            });
            txtMolGenConv_var1_Property = CxvPropertyDeclaration.Register("txtMolGenConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MOLG_FLW"
            });
            txtMolRelConv_var1_Property = CxvPropertyDeclaration.Register("txtMolRelConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_MOLE_REL"
            });
            txtEnthInTot_var1_Property = CxvPropertyDeclaration.Register("txtEnthInTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_ENTH_ABS"
            });
            txtEnthOutTot_var1_Property = CxvPropertyDeclaration.Register("txtEnthOutTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_ENTH_OUT"
            });
            txtEnthGenTot_var1_Property = CxvPropertyDeclaration.Register("txtEnthGenTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_ENTH_GEN"
            });
            txtEnthRelTot_var1_Property = CxvPropertyDeclaration.Register("txtEnthRelTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_ENTH_REL"
            });
            txtMassInTot_var1_Property = CxvPropertyDeclaration.Register("txtMassInTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MASI_TFL"
            });
            txtMassOutTot_var1_Property = CxvPropertyDeclaration.Register("txtMassOutTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MASO_TFL"
            });
            txtMassGenTot_var1_Property = CxvPropertyDeclaration.Register("txtMassGenTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MASG_TFL"
            });
            txtMassRelTot_var1_Property = CxvPropertyDeclaration.Register("txtMassRelTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MASR_TFL"
            });
            // Lists the same four paths that txtMassInTot, txtMassOutTot, txtMassGenTot and
            // txtMassRelTot bind, with the In path as primary.
            lbtuMassTot_var1_Property = CxvPropertyDeclaration.Register("lbtuMassTot_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_MASI_TFL",
                ExtraDataPaths = 
		{
			"@main.Output.BAL_MASO_TFL",
			"@main.Output.BAL_MASG_TFL",
			"@main.Output.BAL_MASR_TFL"
		}
            });
            // The enthalpy declaration's primary and first extra path are the pair kept in the
            // same unit by the third pair of watches.
            lbtuEnthTop_var1_Property = CxvPropertyDeclaration.Register("lbtuEnthTop_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_ENTH_ABS",
                ExtraDataPaths = 
		{
			"@main.Output.BAL_ENTH_OUT",
			"@main.Output.BAL_ENTH_GEN",
			"@main.Output.TOT_ENTH_REL"
		}
            });
            lbtuMolConv_var1_Property = CxvPropertyDeclaration.Register("lbtuMolConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_MOLE_ABS",
                ExtraDataPaths = 
		{
			"@main.Output.BAL_MOLO_FLW",
			"@main.Output.BAL_MOLG_FLW",
			"@main.Output.TOT_MOLE_REL"
		}
            });
            lbtuMassConv_var1_Property = CxvPropertyDeclaration.Register("lbtuMassConv_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.TOT_MASS_ABS",
                ExtraDataPaths = 
		{
			"@main.Output.BAL_MASO_FLW",
			"@main.Output.BAL_MASG_FLW",
			"@main.Output.TOT_MASS_REL"
		}
            });
            lbtuMassNcon_var1_Property = CxvPropertyDeclaration.Register("lbtuMassNcon_var1", typeof(MMGeneric_Balanc_ViewModel), new CxvVariableProperty
            {
                DataPath = "@main.Output.BAL_NNCI_FLW",
                ExtraDataPaths = 
		{
			"@main.Output.BAL_NNCO_FLW",
			"@main.Output.BAL_NNCG_FLW",
			"@main.Output.BAL_NNCR_FLW"
		}
            });
            // The generated column's visibility is the And of two tests on the generated mole
            // total: that the value is not missing, and that it is not 0.0. The column shows when
            // both tests pass.
            GeneratedVisible_Property = CxvPropertyDeclaration.Register("GeneratedVisible", typeof(MMGeneric_Balanc_ViewModel), new CxvLogicalProperty
            {
                Tests = 
        {
          new CxvLogicalTest
          {
            // Only the mole Gen path is tested; the mass and enthalpy Gen values do not affect
            // this flag.
            DataPath = "@main.Output.BAL_MOLG_TFL",
            Operator = CxvLogicalOperator.NotMissing
          },
          new CxvLogicalTest
          {
            DataPath = "@main.Output.BAL_MOLG_TFL",
            Operator = CxvLogicalOperator.Not,
            Value = 0.0
          }
        },
                Operator = CxvLogicalOperator.And
            });
            // Built from a single test on the property itself rather than a Tests list, so no
            // combining operator applies; it compares the first Ncon In value against
            // DBNull.Value.
            ExtraRowVisible_Property = CxvPropertyDeclaration.Register("ExtraRowVisible", typeof(MMGeneric_Balanc_ViewModel), new CxvLogicalProperty
            {
                DataPath = "@main.Output.BAL_NNCI_FLW",
                Operator = CxvLogicalOperator.Not,
                Value = DBNull.Value
            });
        }
    }
}
