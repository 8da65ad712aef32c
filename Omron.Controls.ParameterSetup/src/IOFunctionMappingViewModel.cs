/*
 * Holds the editable state of one signal function's mapping: a SignalLogic per signal index, all
 * NA at first, plus pairs of initial NC/NO flags and per-index disabled flags. Edits come in
 * through ModifyLogics or SwitchLogics. These check the index against the list range and the
 * model's restriction, then write through ModifySpecificSignalLogic into the Signal1 to Signal10
 * properties so each change is announced, and clear the other indexes when the function forbids
 * multiple allocation. ApplySignalLogic sets the initial flags by building property names and
 * setting them through reflection. ValidateConsistencyWith compares two such entries and reports
 * which of three rules they break.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Every setter here raises OnPropertyChanged with the exact public property name as a string,
    /// so renaming a property also needs its string changed or bindings stop refreshing.
    /// </summary>
    public class IOFunctionMappingViewModel : ViewModelBase
    {
        /// <summary>
        /// Used by the SignalName and Symbol setters as their change-notification names; each must
        /// equal its property's name.
        /// </summary>
        public const string SignalNamePropertyName = "SignalName";
        public const string SymbolPropertyName = "Symbol";
        public const string SignalPropertyName = "Signal";

        /// <summary>
        /// Kept after construction because NeedsFixedLogic, FixedLogic, CanMultiSignalAllocation,
        /// HasSignalIndexRestriction and RestricedSignalIndexes are read from it on each edit or
        /// query, not copied.
        /// </summary>
        private IOSignalFunctionModel signalFunctionModel;

        /// <summary>
        /// Seeded from the model in the constructor; the setters change only these fields, so the
        /// model keeps its own values.
        /// </summary>
        private string signalName;
        private string symbol;

        /// <summary>
        /// Sized once in the constructor to signalLogicNumber entries. The class itself never adds
        /// or removes items, so the count that the SignalN accessors and the edit methods check
        /// stays what the constructor set, unless a caller changes SignalLogics directly.
        /// </summary>
        private ObservableCollection<SignalLogic> signalLogics;

        /// <summary>
        /// One NC/NO pair per named signal index. Both start false, and the setters keep at most
        /// one of a pair true, because setting either to true first clears its partner.
        /// </summary>
        private bool isSignal1InitiallyNC_field;
        private bool isSignal1InitiallyNO_field;
        private bool isSignal2InitiallyNC_field;
        private bool isSignal2InitiallyNO_field;
        private bool isSignal3InitiallyNC_field;
        private bool isSignal3InitiallyNO_field;
        private bool isSignal4InitiallyNC_field;
        private bool isSignal4InitiallyNO_field;
        private bool isSignal5InitiallyNC_field;
        private bool isSignal5InitiallyNO_field;
        private bool isSignal6InitiallyNC_field;
        private bool isSignal6InitiallyNO_field;
        private bool isSignal7InitiallyNC_field;
        private bool isSignal7InitiallyNO_field;
        private bool isSignal8InitiallyNC_field;
        private bool isSignal8InitiallyNO_field;
        private bool isSignal9InitiallyNC_field;
        private bool isSignal9InitiallyNO_field;
        private bool isSignal10InitiallyNC_field;
        private bool isSignal10InitiallyNO_field;

        /// <summary>
        /// Start false and change only when IsUsedForDisablingRow is true, so for other entries
        /// they read false for the object's whole life.
        /// </summary>
        private bool isSignal1DisabledField;
        private bool isSignal2DisabledField;
        private bool isSignal3DisabledField;
        private bool isSignal4DisabledField;
        private bool isSignal5DisabledField;
        private bool isSignal6DisabledField;
        private bool isSignal7DisabledField;
        private bool isSignal8DisabledField;
        private bool isSignal9DisabledField;
        private bool isSignal10DisabledField;

        /// <summary>
        /// signalFunctionModel is read at once, so it must not be null. signalLogicNumber sets the
        /// index count: zero or less gives an empty list, so every SignalN reads NA and every
        /// ModifyLogics or SwitchLogics call returns false. Indexes from 10 upward get list entries
        /// but no SignalN property, and ModifySpecificSignalLogic leaves them untouched.
        /// </summary>
        public IOFunctionMappingViewModel(SignalContext signalContext, IOSignalFunctionModel signalFunctionModel, int signalLogicNumber)
        {
            this.SignalContext = signalContext;
            this.signalFunctionModel = signalFunctionModel;

            this.signalName = signalFunctionModel.SignalName;
            this.symbol = signalFunctionModel.Symbol;
            this.signalLogics = new ObservableCollection<SignalLogic>();
            // Every index starts as NA, so IsAnyLogicAllocated is false until an edit assigns NC
            // or NO.
            for (int i = 0; i < signalLogicNumber; i++)
            {
                this.signalLogics.Add(SignalLogic.NA);
            }
            // A new Guid per instance, so two entries built from the same model still differ by
            // Id.
            this.Id = Guid.NewGuid();

            // Snapshots of the model's flags. Their setters are private and used only here, so
            // later changes to the model do not reach this instance.
            this.IsUsedForDisablingRow = signalFunctionModel.IsDisabling;
            this.MustBeSetInAllControlMode = signalFunctionModel.MustBeSetInAllControlMode;
            this.RequiredSamePinAndLogicInMultipleControlMode = signalFunctionModel.RequiredSamePinAndLogicInMultipleControlMode;
            this.CanMultiSignalAllocation = signalFunctionModel.CanMultiSignalAllocation;
        }

        public Guid Id { get; private set; }

        public SignalContext SignalContext { get; private set; }

        public bool IsUsedForDisablingRow { get; private set; }

        public bool MustBeSetInAllControlMode { get; private set; }

        public bool RequiredSamePinAndLogicInMultipleControlMode { get; private set; }

        public bool CanMultiSignalAllocation { get; private set; }

        public string SignalName
        {
            get
            {
                return this.signalName;
            }
            set
            {
                // The string inequality is ordinal, so assigning the same text raises no change.
                if (value != this.signalName)
                {
                    this.signalName = value;
                    OnPropertyChanged(IOFunctionMappingViewModel.SignalNamePropertyName);
                }
            }
        }

        public string Symbol
        {
            get
            {
                return this.symbol;
            }
            set
            {
                if (value != this.symbol)
                {
                    this.symbol = value;
                    OnPropertyChanged(IOFunctionMappingViewModel.SymbolPropertyName);
                }
            }
        }

        /// <summary>
        /// Returns the live collection rather than a copy. Writing an item through it changes what
        /// the SignalN getters return, but it raises only the collection's own notification, not
        /// the SignalN property change.
        /// </summary>
        public ObservableCollection<SignalLogic> SignalLogics
        {
            get
            {
                return signalLogics;
            }
        }

        /// <summary>
        /// Named view of index 0 for binding; Signal2 to Signal10 repeat the pattern for indexes 1
        /// to 9. The getter reads NA when the list is too short. The setter drops the value when
        /// the index is out of range or the value is unchanged, so no notification fires then.
        /// </summary>
        public SignalLogic Signal1
        {
            get
            {
                if (signalLogics.Count >= 1) { return signalLogics[0]; }
                return SignalLogic.NA;
            }
            set
            {
                // Comparing before writing avoids a redundant Replace notification from the
                // collection and a redundant Signal1 change.
                if (signalLogics.Count >= 1 && value != signalLogics[0])
                {
                    signalLogics[0] = value;
                    OnPropertyChanged("Signal1");
                }
            }
        }

        public SignalLogic Signal2
        {
            get
            {
                if (signalLogics.Count >= 2) { return signalLogics[1]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 2 && value != signalLogics[1])
                {
                    signalLogics[1] = value;
                    OnPropertyChanged("Signal2");
                }
            }
        }

        public SignalLogic Signal3
        {
            get
            {
                if (signalLogics.Count >= 3) { return signalLogics[2]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 3 && value != signalLogics[2])
                {
                    signalLogics[2] = value;
                    OnPropertyChanged("Signal3");
                }
            }
        }

        public SignalLogic Signal4
        {
            get
            {
                if (signalLogics.Count >= 4) { return signalLogics[3]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 4 && value != signalLogics[3])
                {
                    signalLogics[3] = value;
                    OnPropertyChanged("Signal4");
                }
            }
        }

        public SignalLogic Signal5
        {
            get
            {
                if (signalLogics.Count >= 5) { return signalLogics[4]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 5 && value != signalLogics[4])
                {
                    signalLogics[4] = value;
                    OnPropertyChanged("Signal5");
                }
            }
        }

        public SignalLogic Signal6
        {
            get
            {
                if (signalLogics.Count >= 6) { return signalLogics[5]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 6 && value != signalLogics[5])
                {
                    signalLogics[5] = value;
                    OnPropertyChanged("Signal6");
                }
            }
        }

        public SignalLogic Signal7
        {
            get
            {
                if (signalLogics.Count >= 7) { return signalLogics[6]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 7 && value != signalLogics[6])
                {
                    signalLogics[6] = value;
                    OnPropertyChanged("Signal7");
                }
            }
        }

        public SignalLogic Signal8
        {
            get
            {
                if (signalLogics.Count >= 8) { return signalLogics[7]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 8 && value != signalLogics[7])
                {
                    signalLogics[7] = value;
                    OnPropertyChanged("Signal8");
                }
            }
        }

        public SignalLogic Signal9
        {
            get
            {
                if (signalLogics.Count >= 9) { return signalLogics[8]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 9 && value != signalLogics[8])
                {
                    signalLogics[8] = value;
                    OnPropertyChanged("Signal9");
                }
            }
        }

        /// <summary>
        /// Last named accessor: with more than 10 indexes, the extra ones are reachable only
        /// through SignalLogics.
        /// </summary>
        public SignalLogic Signal10
        {
            get
            {
                if (signalLogics.Count >= 10) { return signalLogics[9]; }
                return SignalLogic.NA;
            }
            set
            {
                if (signalLogics.Count >= 10 && value != signalLogics[9])
                {
                    signalLogics[9] = value;
                    OnPropertyChanged("Signal10");
                }
            }
        }

        /// <summary>
        /// Setting true first clears IsSignal1InitiallyNO through its setter, so listeners see NO
        /// drop before NC rises; setting false leaves NO as it is. The two setters cannot loop,
        /// since a partner is only ever cleared with false, which never touches the other flag.
        /// </summary>
        public bool IsSignal1InitiallyNC
        {
            get
            {
                return isSignal1InitiallyNC_field;
            }
            set
            {
                if (value != isSignal1InitiallyNC_field)
                {
                    // The partner is cleared before this field changes; if NO was already false,
                    // its setter does nothing.
                    if (value) { IsSignal1InitiallyNO = false; }
                    isSignal1InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal1InitiallyNC");
                }
            }
        }

        /// <summary>
        /// Mirror of IsSignal1InitiallyNC: setting true clears NC first. The same pairing repeats
        /// for signals 2 to 10, and each pair is independent of the others.
        /// </summary>
        public bool IsSignal1InitiallyNO
        {
            get
            {
                return isSignal1InitiallyNO_field;
            }
            set
            {
                if (value != isSignal1InitiallyNO_field)
                {
                    if (value) { IsSignal1InitiallyNC = false; }
                    isSignal1InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal1InitiallyNO");
                }
            }
        }

        public bool IsSignal2InitiallyNC
        {
            get
            {
                return isSignal2InitiallyNC_field;
            }
            set
            {
                if (value != isSignal2InitiallyNC_field)
                {
                    if (value) { IsSignal2InitiallyNO = false; }
                    isSignal2InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal2InitiallyNC");
                }
            }
        }

        public bool IsSignal2InitiallyNO
        {
            get
            {
                return isSignal2InitiallyNO_field;
            }
            set
            {
                if (value != isSignal2InitiallyNO_field)
                {
                    if (value) { IsSignal2InitiallyNC = false; }
                    isSignal2InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal2InitiallyNO");
                }
            }
        }

        public bool IsSignal3InitiallyNC
        {
            get
            {
                return isSignal3InitiallyNC_field;
            }
            set
            {
                if (value != isSignal3InitiallyNC_field)
                {
                    if (value) { IsSignal3InitiallyNO = false; }
                    isSignal3InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal3InitiallyNC");
                }
            }
        }

        public bool IsSignal3InitiallyNO
        {
            get
            {
                return isSignal3InitiallyNO_field;
            }
            set
            {
                if (value != isSignal3InitiallyNO_field)
                {
                    if (value) { IsSignal3InitiallyNC = false; }
                    isSignal3InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal3InitiallyNO");
                }
            }
        }

        public bool IsSignal4InitiallyNC
        {
            get
            {
                return isSignal4InitiallyNC_field;
            }
            set
            {
                if (value != isSignal4InitiallyNC_field)
                {
                    if (value) { IsSignal4InitiallyNO = false; }
                    isSignal4InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal4InitiallyNC");
                }
            }
        }

        public bool IsSignal4InitiallyNO
        {
            get
            {
                return isSignal4InitiallyNO_field;
            }
            set
            {
                if (value != isSignal4InitiallyNO_field)
                {
                    if (value) { IsSignal4InitiallyNC = false; }
                    isSignal4InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal4InitiallyNO");
                }
            }
        }

        public bool IsSignal5InitiallyNC
        {
            get
            {
                return isSignal5InitiallyNC_field;
            }
            set
            {
                if (value != isSignal5InitiallyNC_field)
                {
                    if (value) { IsSignal5InitiallyNO = false; }
                    isSignal5InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal5InitiallyNC");
                }
            }
        }

        public bool IsSignal5InitiallyNO
        {
            get
            {
                return isSignal5InitiallyNO_field;
            }
            set
            {
                if (value != isSignal5InitiallyNO_field)
                {
                    if (value) { IsSignal5InitiallyNC = false; }
                    isSignal5InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal5InitiallyNO");
                }
            }
        }

        public bool IsSignal6InitiallyNC
        {
            get
            {
                return isSignal6InitiallyNC_field;
            }
            set
            {
                if (value != isSignal6InitiallyNC_field)
                {
                    if (value) { IsSignal6InitiallyNO = false; }
                    isSignal6InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal6InitiallyNC");
                }
            }
        }

        public bool IsSignal6InitiallyNO
        {
            get
            {
                return isSignal6InitiallyNO_field;
            }
            set
            {
                if (value != isSignal6InitiallyNO_field)
                {
                    if (value) { IsSignal6InitiallyNC = false; }
                    isSignal6InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal6InitiallyNO");
                }
            }
        }

        public bool IsSignal7InitiallyNC
        {
            get
            {
                return isSignal7InitiallyNC_field;
            }
            set
            {
                if (value != isSignal7InitiallyNC_field)
                {
                    if (value) { IsSignal7InitiallyNO = false; }
                    isSignal7InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal7InitiallyNC");
                }
            }
        }

        public bool IsSignal7InitiallyNO
        {
            get
            {
                return isSignal7InitiallyNO_field;
            }
            set
            {
                if (value != isSignal7InitiallyNO_field)
                {
                    if (value) { IsSignal7InitiallyNC = false; }
                    isSignal7InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal7InitiallyNO");
                }
            }
        }

        public bool IsSignal8InitiallyNC
        {
            get
            {
                return isSignal8InitiallyNC_field;
            }
            set
            {
                if (value != isSignal8InitiallyNC_field)
                {
                    if (value) { IsSignal8InitiallyNO = false; }
                    isSignal8InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal8InitiallyNC");
                }
            }
        }

        public bool IsSignal8InitiallyNO
        {
            get
            {
                return isSignal8InitiallyNO_field;
            }
            set
            {
                if (value != isSignal8InitiallyNO_field)
                {
                    if (value) { IsSignal8InitiallyNC = false; }
                    isSignal8InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal8InitiallyNO");
                }
            }
        }

        public bool IsSignal9InitiallyNC
        {
            get
            {
                return isSignal9InitiallyNC_field;
            }
            set
            {
                if (value != isSignal9InitiallyNC_field)
                {
                    if (value) { IsSignal9InitiallyNO = false; }
                    isSignal9InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal9InitiallyNC");
                }
            }
        }

        public bool IsSignal9InitiallyNO
        {
            get
            {
                return isSignal9InitiallyNO_field;
            }
            set
            {
                if (value != isSignal9InitiallyNO_field)
                {
                    if (value) { IsSignal9InitiallyNC = false; }
                    isSignal9InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal9InitiallyNO");
                }
            }
        }

        public bool IsSignal10InitiallyNC
        {
            get
            {
                return isSignal10InitiallyNC_field;
            }
            set
            {
                if (value != isSignal10InitiallyNC_field)
                {
                    if (value) { IsSignal10InitiallyNO = false; }
                    isSignal10InitiallyNC_field = value;
                    OnPropertyChanged("IsSignal10InitiallyNC");
                }
            }
        }

        public bool IsSignal10InitiallyNO
        {
            get
            {
                return isSignal10InitiallyNO_field;
            }
            set
            {
                if (value != isSignal10InitiallyNO_field)
                {
                    if (value) { IsSignal10InitiallyNC = false; }
                    isSignal10InitiallyNO_field = value;
                    OnPropertyChanged("IsSignal10InitiallyNO");
                }
            }
        }

        /// <summary>
        /// The getter always returns the field. The setter ignores every value unless the entry was
        /// built from a model with IsDisabling set, and an unchanged value raises no change either.
        /// </summary>
        public bool IsSignal1Disabled
        {
            get
            {
                return isSignal1DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal1DisabledField)
                {
                    isSignal1DisabledField = value;
                    OnPropertyChanged("IsSignal1Disabled");
                }
            }
        }

        public bool IsSignal2Disabled
        {
            get
            {
                return isSignal2DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal2DisabledField)
                {
                    isSignal2DisabledField = value;
                    OnPropertyChanged("IsSignal2Disabled");
                }
            }
        }

        public bool IsSignal3Disabled
        {
            get
            {
                return isSignal3DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal3DisabledField)
                {
                    isSignal3DisabledField = value;
                    OnPropertyChanged("IsSignal3Disabled");
                }
            }
        }

        public bool IsSignal4Disabled
        {
            get
            {
                return isSignal4DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal4DisabledField)
                {
                    isSignal4DisabledField = value;
                    OnPropertyChanged("IsSignal4Disabled");
                }
            }
        }

        public bool IsSignal5Disabled
        {
            get
            {
                return isSignal5DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal5DisabledField)
                {
                    isSignal5DisabledField = value;
                    OnPropertyChanged("IsSignal5Disabled");
                }
            }
        }

        public bool IsSignal6Disabled
        {
            get
            {
                return isSignal6DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal6DisabledField)
                {
                    isSignal6DisabledField = value;
                    OnPropertyChanged("IsSignal6Disabled");
                }
            }
        }

        public bool IsSignal7Disabled
        {
            get
            {
                return isSignal7DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal7DisabledField)
                {
                    isSignal7DisabledField = value;
                    OnPropertyChanged("IsSignal7Disabled");
                }
            }
        }

        public bool IsSignal8Disabled
        {
            get
            {
                return isSignal8DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal8DisabledField)
                {
                    isSignal8DisabledField = value;
                    OnPropertyChanged("IsSignal8Disabled");
                }
            }
        }

        public bool IsSignal9Disabled
        {
            get
            {
                return isSignal9DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal9DisabledField)
                {
                    isSignal9DisabledField = value;
                    OnPropertyChanged("IsSignal9Disabled");
                }
            }
        }

        /// <summary>
        /// ModifyLogics and SwitchLogics do not read these disabled flags, so a disabled index can
        /// still be edited through them.
        /// </summary>
        public bool IsSignal10Disabled
        {
            get
            {
                return isSignal10DisabledField;
            }
            set
            {
                if (this.IsUsedForDisablingRow && value != isSignal10DisabledField)
                {
                    isSignal10DisabledField = value;
                    OnPropertyChanged("IsSignal10Disabled");
                }
            }
        }

        /// <summary>
        /// True when at least one index holds a logic other than NA, and false for an all-NA or
        /// empty list. ValidateConsistencyWith uses it to decide whether the same-pin rule compares
        /// an index.
        /// </summary>
        public bool IsAnyLogicAllocated
        {
            get { return signalLogics.Count(p => p != SignalLogic.NA) > 0; }
        }

        /// <summary>
        /// Read from the model on every access, unlike the flags the constructor copies.
        /// </summary>
        public bool HasSignalIndexRestriction
        {
            get { return signalFunctionModel.HasSignalIndexRestriction; }
        }

        /// <summary>
        /// Passes the model's list through as is. It matters only when HasSignalIndexRestriction is
        /// true, as CanModifyTargetIndexLogic checks.
        /// </summary>
        public ReadOnlyCollection<int> AllowedSignalIndexes
        {
            get { return signalFunctionModel.RestricedSignalIndexes; }
        }

        /// <summary>
        /// Writes logic into one index through its SignalN setter so the change is announced. Only
        /// when isFirstUpdate is true does it also update that index's initial NC/NO flags through
        /// ApplySignalLogic with logicChange. Every call inside this class passes false and an
        /// empty logicChange, so the initial flags are set only by outside callers.
        /// </summary>
        public void ModifySpecificSignalLogic(int signalIndex, SignalLogic logic, bool isFirstUpdate, string logicChange)
        {
            // Guards the upper bound only: an index at or past the count does nothing, and a
            // negative index passes this test but matches no case.
            if (signalIndex < this.signalLogics.Count)
            {
                switch (signalIndex)
                {
                    // Each case pairs index i with property Signal(i+1) and the name prefix
                    // IsSignal(i+1)Initially, which ApplySignalLogic completes with NC or NO.
                    case 0:
                        this.Signal1 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal1Initially", logicChange); }
                        break;

                    case 1:
                        this.Signal2 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal2Initially", logicChange); }
                        break;

                    case 2:
                        this.Signal3 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal3Initially", logicChange); }
                        break;

                    case 3:
                        this.Signal4 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal4Initially", logicChange); }
                        break;

                    case 4:
                        this.Signal5 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal5Initially", logicChange); }
                        break;

                    case 5:
                        this.Signal6 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal6Initially", logicChange); }
                        break;

                    case 6:
                        this.Signal7 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal7Initially", logicChange); }
                        break;

                    case 7:
                        this.Signal8 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal8Initially", logicChange); }
                        break;

                    case 8:
                        this.Signal9 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal9Initially", logicChange); }
                        break;

                    case 9:
                        this.Signal10 = logic;
                        if (isFirstUpdate) { this.ApplySignalLogic(logic, "IsSignal10Initially", logicChange); }
                        break;


                    // Indexes above 9 land here and change nothing, even when the list has more
                    // entries.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sets one or both initial flags of a signal by name. signalNumberLogic is a prefix like
        /// "IsSignal3Initially". The code first picks a suffix, then looks the full name up with
        /// GetProperty and calls the public setter, so the NC/NO pairing and change notification
        /// still run. A name with no matching public property is skipped without error.
        /// </summary>
        private void ApplySignalLogic(SignalLogic logic, string signalNumberLogic, string logicChange)
        {
            string signalLogicString = signalNumberLogic;
            // Suffix choice: NC or NO logic names its own flag. NA with logicChange "NC" or "NO"
            // names the flag that logicChange gives, and any other case keeps the bare prefix.
            if (logic == SignalLogic.NC)
            {
                signalLogicString = signalNumberLogic + "NC";
            }
            else if (logic == SignalLogic.NO)
            {
                signalLogicString = signalNumberLogic + "NO";
            }
            else if (logic == SignalLogic.NA && logicChange == "NC")
            {
                signalLogicString = signalNumberLogic + "NC";
            }
            else if (logic == SignalLogic.NA && logicChange == "NO")
            {
                signalLogicString = signalNumberLogic + "NO";
            }

            // NC or NO with an empty logicChange clears only the named flag, and the partner keeps
            // its value.
            if (logic == SignalLogic.NC && logicChange == string.Empty)
            {
                System.Reflection.PropertyInfo setNC = this.GetType().GetProperty(signalLogicString);
                if (setNC != null)
                {
                    // SetValue goes through the public setter, so setting false raises a change
                    // only if the flag was true.
                    setNC.SetValue(this, false, null);
                }
            }
            else if (logic == SignalLogic.NO && logicChange == string.Empty)
            {
                System.Reflection.PropertyInfo setNO = this.GetType().GetProperty(signalLogicString);
                if (setNO != null)
                {
                    setNO.SetValue(this, false, null);
                }
            }
            else if (logic == SignalLogic.NC && logicChange == "NA")
            {
                // Moving from NA to NC marks NC as the initial logic. The NC setter clears NO
                // first, so the pair ends with NC true and NO false; the NO branch below does the
                // reverse.
                System.Reflection.PropertyInfo setNC = this.GetType().GetProperty(signalLogicString);
                if (setNC != null)
                {
                    setNC.SetValue(this, true, null);
                }
            }
            else if (logic == SignalLogic.NO && logicChange == "NA")
            {
                System.Reflection.PropertyInfo setNO = this.GetType().GetProperty(signalLogicString);
                if (setNO != null)
                {
                    setNO.SetValue(this, true, null);
                }
            }
            else if (logic == SignalLogic.NA && logicChange == "NC")
            {
                // NA with logicChange "NC" gives the same result as the NC-from-NA branch, because
                // the suffix came from logicChange.
                System.Reflection.PropertyInfo setNC = this.GetType().GetProperty(signalLogicString);
                if (setNC != null)
                {
                    setNC.SetValue(this, true, null);
                }
            }
            else if (logic == SignalLogic.NA && logicChange == "NO")
            {
                // Example: ApplySignalLogic(NA, "IsSignal3Initially", "NO") builds
                // "IsSignal3InitiallyNO" and sets it true, and that setter first sets
                // IsSignal3InitiallyNC false.
                System.Reflection.PropertyInfo setNO = this.GetType().GetProperty(signalLogicString);
                if (setNO != null)
                {
                    setNO.SetValue(this, true, null);
                }
            }
            else
            {
                // Reached, for example, by NA with an empty or null logicChange. The name is then
                // the bare prefix, so adding NC and NO clears both flags of the pair. When the
                // name already carries a suffix, these lookups find no property and nothing
                // changes.
                System.Reflection.PropertyInfo setNC = this.GetType().GetProperty(signalLogicString + "NC");
                if (setNC != null)
                {
                    setNC.SetValue(this, false, null);
                }
                System.Reflection.PropertyInfo setNO = this.GetType().GetProperty(signalLogicString + "NO");
                if (setNO != null)
                {
                    setNO.SetValue(this, false, null);
                }
            }
        }

        /// <summary>
        /// Modifies the logically target index logics.
        /// </summary>
        /// <param name="targetIndex">Index of the target.</param>
        /// <param name="logic">The logic.</param>
        /// <returns></returns>
        public bool ModifyLogics(int targetIndex, SignalLogic logic)
        {
            // Returns false at once, changing nothing, for an index outside the list or outside
            // the model's allowed indexes.
            var result = this.CanModifyTargetIndexLogic(targetIndex);

            if (result)
            {
                // Si esta restringido que todas deben ser solo lo correspondiente
                if (this.signalFunctionModel.NeedsFixedLogic)
                {
                    // A fixed-logic function accepts only its FixedLogic. Any other value,
                    // including NA, makes the call return false with nothing changed, so this
                    // method cannot clear such an entry unless FixedLogic itself is NA.
                    result = this.signalFunctionModel.FixedLogic == logic;
                }

                if (result)
                {
                    // Example with 4 indexes, target 2 and logic NO: without multi allocation the
                    // list ends NA, NA, NO, NA. With multi allocation, only index 2 changes and
                    // the others keep their logics.
                    for (int i = 0; i < this.SignalLogics.Count; i++)
                    {
                        if (i == targetIndex)
                        {
                            // isFirstUpdate is false, so only the SignalN value changes and the
                            // initial NC/NO flags stay as they were.
                            this.ModifySpecificSignalLogic(i, logic, false, string.Empty);
                        }
                        else // Si la senal no soporta la asignacion multiple elimina las otras
                        if (!this.signalFunctionModel.CanMultiSignalAllocation)
                        {
                            // Clearing goes through ModifySpecificSignalLogic too, so each cleared
                            // index raises its own SignalN change if it was not already NA.
                            this.ModifySpecificSignalLogic(i, SignalLogic.NA, false, string.Empty);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Switches the logics.
        /// </summary>
        /// <param name="targetIndex">Index of the target.</param>
        /// <returns></returns>
        public bool SwitchLogics(int targetIndex)
        {
            // Same gate as ModifyLogics: an index that is out of range or not allowed returns
            // false with no change.
            var result = this.CanModifyTargetIndexLogic(targetIndex);

            if (result)
            {
                // The loop visits every index, not just the target, because non-target indexes may
                // need clearing.
                for (int i = 0; i < this.SignalLogics.Count; i++)
                {
                    if (i == targetIndex)
                    {
                        // Si esta restringido que todas deben ser solo lo correspondiente
                        if (this.signalFunctionModel.NeedsFixedLogic)
                        {
                            // With a fixed logic the toggle can only assign: an NA entry becomes
                            // FixedLogic and an assigned one is left as is, so repeated calls
                            // never clear it. The continue skips just the rest of this iteration,
                            // and other indexes are still cleared when multi allocation is off.
                            var currentLogic = SignalLogics[i];
                            if (currentLogic != SignalLogic.NA)
                            {
                                continue;
                            }

                            this.ModifySpecificSignalLogic(i, this.signalFunctionModel.FixedLogic, false, string.Empty);
                            continue;
                        }

                        // Cambia entre los 3 tipos de logica
                        switch (SignalLogics[i])
                        {
                            // Each call moves one step around NA to NC to NO and back to NA, so
                            // three calls return an index to its starting logic.
                            case SignalLogic.NA:
                                this.ModifySpecificSignalLogic(i, SignalLogic.NC, false, string.Empty);
                                break;

                            case SignalLogic.NC:
                                this.ModifySpecificSignalLogic(i, SignalLogic.NO, false, string.Empty);
                                break;

                            case SignalLogic.NO:
                                this.ModifySpecificSignalLogic(i, SignalLogic.NA, false, string.Empty);
                                break;

                            // Any enum value other than NA, NC or NO is reset to NA.
                            default:
                                this.ModifySpecificSignalLogic(i, SignalLogic.NA, false, string.Empty);
                                break;
                        }
                    }
                    // Si la senal no soporta la asignacion multiple elimina las otras
                    else if (!this.signalFunctionModel.CanMultiSignalAllocation)
                    {
                        // Runs for non-target indexes in both the fixed and the cycling case, so
                        // with single allocation at most the target holds a logic afterwards.
                        this.ModifySpecificSignalLogic(i, SignalLogic.NA, false, string.Empty);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Validates the consistency with the other instance provided.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="allControlModeError">if set to <c>true</c> [all control mode error].</param>
        /// <param name="samePinAndLogicError">if set to <c>true</c> [same pin and logic error].</param>
        /// <param name="consistentLogicError">if set to <c>true</c> [consistent logic error].</param>
        /// <returns></returns>
        public bool ValidateConsistencyWith(IOFunctionMappingViewModel target, out bool allControlModeError, out bool samePinAndLogicError, out bool consistentLogicError)
        {
            // Starts false, so a null target, a different Symbol or a different index count
            // returns false while all three error flags stay false. From the flags alone, a caller
            // cannot tell these cases from a pass.
            var isConsistent = false;
            allControlModeError = false;
            samePinAndLogicError = false;
            consistentLogicError = false;

            if (target != null)
            {
                // Symbols compare ordinally and case-sensitively. The index-by-index checks run
                // only for matching symbols and counts.
                isConsistent = this.Symbol == target.Symbol;
                if (isConsistent)
                {
                    // Counts must match because the checks below index both lists with the same i.
                    isConsistent = this.SignalLogics.Count == target.SignalLogics.Count;
                    if (isConsistent)
                    {
                        // Last non-NA logic seen on each side. Together they enforce that each
                        // entry uses a single logic on all its assigned indexes and that both
                        // entries use the same one.
                        var consistencyLogic = SignalLogic.NA;
                        var targetConsistencyLogic = SignalLogic.NA;
                        for (int i = 0; i < this.SignalLogics.Count; i++)
                        {
                            // All-control-mode rule, switched by this entry's flag only, not the
                            // target's. At every index where either side has a logic, both must
                            // have the same logic. Example: this NC, NA against target NA, NA
                            // fails at index 0. The !allControlModeError test stops checking after
                            // the first failure.
                            if (!allControlModeError && this.MustBeSetInAllControlMode)
                            {
                                // Si alguna logica de  alguna de las dos senales no es NA
                                if (this.signalLogics[i] != SignalLogic.NA || target.signalLogics[i] != SignalLogic.NA)
                                {
                                    // Si las logicas son diferentes
                                    if (this.signalLogics[i] != target.signalLogics[i])
                                    {
                                        allControlModeError = true;
                                    }
                                }
                            }

                            // Same-pin rule, also switched by this entry's flag only. An index is
                            // compared when one side has a logic there and the other side has any
                            // logic anywhere, so an entry with nothing allocated never fails it.
                            // Example: this NC, NA against target NA, NO fails at index 0, since
                            // the target is allocated at index 1.
                            if (!samePinAndLogicError && this.RequiredSamePinAndLogicInMultipleControlMode)
                            {
                                // Si alguno tiene asignada y el otro tiene logica diferente de NA
                                if (this.signalLogics[i] != SignalLogic.NA && target.IsAnyLogicAllocated ||
                                    target.signalLogics[i] != SignalLogic.NA && this.IsAnyLogicAllocated)
                                {
                                    // Si las logicas son diferentes
                                    if (this.signalLogics[i] != target.signalLogics[i])
                                    {
                                        samePinAndLogicError = true;
                                    }
                                }
                            }

                            // Solo comprueba si no se ha activado aun el consistency logic
                            if (!consistentLogicError)
                            {
                                // Si no es NA el consistency logic y este no es NA y es diferente
                                if (consistencyLogic != SignalLogic.NA && this.signalLogics[i] != SignalLogic.NA && consistencyLogic != this.signalLogics[i])
                                {
                                    // Example: for this NC, NA, NO the tracked logic at index 2 is
                                    // NC, which differs from NO, so the error is set.
                                    consistentLogicError = true;
                                }

                                // Si no es NA el target consistency logic y este no es NA y es diferente
                                if (targetConsistencyLogic != SignalLogic.NA && target.signalLogics[i] != SignalLogic.NA && targetConsistencyLogic != target.signalLogics[i])
                                {
                                    // Same check for the target side. Both sides share one flag,
                                    // so the error does not say which entry broke the rule.
                                    consistentLogicError = true;
                                }

                                // The trackers are updated only after both checks, so each index
                                // is compared against earlier ones. Once an error is set, the
                                // block is skipped and the trackers stop changing.
                                if (this.signalLogics[i] != SignalLogic.NA)
                                {
                                    consistencyLogic = this.signalLogics[i];
                                }

                                if (target.signalLogics[i] != SignalLogic.NA)
                                {
                                    targetConsistencyLogic = target.signalLogics[i];
                                }
                            }
                        }

                        if (!consistentLogicError)
                        {
                            // Cross-entry check: with no error inside either entry, each tracker
                            // stands for all of that entry's logics. Example: this NC, NA against
                            // target NA, NO fails here. An entry with no logic leaves its tracker
                            // NA and never fails this check.
                            consistentLogicError = consistencyLogic != SignalLogic.NA && targetConsistencyLogic != SignalLogic.NA && consistencyLogic != targetConsistencyLogic;
                        }

                        // All three flags are computed over the full list before this point. Any
                        // one makes the result false, and several can be true together.
                        if (allControlModeError || samePinAndLogicError || consistentLogicError)
                        {
                            isConsistent = false;
                        }
                    }
                }
            }


            return isConsistent;
        }

        /// <summary>
        /// Sets the IsSignalNDisabled flag for one index from 0 to 9 unless readOnlyIndexes lists
        /// it. Entries built without IsDisabling ignore the call, other indexes change nothing, and
        /// unlike ModifySpecificSignalLogic the list count is not checked. readOnlyIndexes is read
        /// for every index from 0 to 9, so a null there throws.
        /// </summary>
        public void ChangeAllocationDisabledStatus(int signalIndex, bool isDisabled, ReadOnlyCollection<int> readOnlyIndexes)
        {
            // The IsSignalNDisabled setters repeat this check, so this outer test only saves the
            // readOnlyIndexes lookup.
            if (this.IsUsedForDisablingRow)
            {
                switch (signalIndex)
                {
                    case 0:
                        // Listed indexes keep their current disabled state whatever isDisabled
                        // says.
                        if (!readOnlyIndexes.Contains(0))
                        {
                            IsSignal1Disabled = isDisabled;
                        }
                        break;

                    case 1:
                        if (!readOnlyIndexes.Contains(1))
                        {
                            IsSignal2Disabled = isDisabled;
                        }
                        break;

                    case 2:
                        if (!readOnlyIndexes.Contains(2))
                        {
                            IsSignal3Disabled = isDisabled;
                        }
                        break;

                    case 3:
                        if (!readOnlyIndexes.Contains(3))
                        {
                            IsSignal4Disabled = isDisabled;
                        }
                        break;

                    case 4:
                        if (!readOnlyIndexes.Contains(4))
                        {
                            IsSignal5Disabled = isDisabled;
                        }
                        break;

                    case 5:
                        if (!readOnlyIndexes.Contains(5))
                        {
                            IsSignal6Disabled = isDisabled;
                        }
                        break;

                    case 6:
                        if (!readOnlyIndexes.Contains(6))
                        {
                            IsSignal7Disabled = isDisabled;
                        }
                        break;

                    case 7:
                        if (!readOnlyIndexes.Contains(7))
                        {
                            IsSignal8Disabled = isDisabled;
                        }
                        break;

                    case 8:
                        if (!readOnlyIndexes.Contains(8))
                        {
                            IsSignal9Disabled = isDisabled;
                        }
                        break;

                    case 9:
                        if (!readOnlyIndexes.Contains(9))
                        {
                            IsSignal10Disabled = isDisabled;
                        }
                        break;


                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shared gate for ModifyLogics and SwitchLogics. Example: 4 indexes restricted to 0 and 2
        /// accept 0 and 2 and reject 1 and 3, while -1 and 4 fail the range check before the
        /// restriction list is read.
        /// </summary>
        private bool CanModifyTargetIndexLogic(int targetIndex)
        {
            var result = targetIndex >= 0 && targetIndex < this.SignalLogics.Count;

            // Si la funcion re-suelve que el elemento target index es compatible con la funcion
            if (result && this.signalFunctionModel.HasSignalIndexRestriction)
            {
                // The range check runs first, so the restriction list is consulted only for
                // in-range indexes; an empty restriction list then rejects every index.
                result = this.signalFunctionModel.RestricedSignalIndexes.Contains(targetIndex);
            }

            return result;
        }
    }
}
