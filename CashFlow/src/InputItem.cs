/*
 * Stores a large set of decimal input values and computes subtotals and totals from them through
 * read-only properties that are evaluated again on every read. The stored values fall into two
 * groups: one with five-digit suffixes and one with three-digit suffixes. Each group feeds its own
 * tree of derived properties, and the two trees have the same shape: the ItemN chain (Item9,
 * Item20, Item21, Item37, Item52, Item83 and so on) works mostly on five-digit inputs, and the
 * Item_0NN chain works on three-digit inputs. Nothing is cached, so inputs can be set in any
 * order, and any read reflects the values stored at that moment. setInputItem overwrites this
 * instance from another one, and clone builds a separate copy.
 */
namespace CashFlow
{
    /// <summary>
    /// A mutable holder with no validation. Any decimal, negative ones included, is accepted by
    /// every plain setter, and the only clamping happens inside Item8, Item18, Item25 and Item35.
    /// Decimal arithmetic throws OverflowException rather than wrapping, so extreme inputs can make
    /// a derived getter throw.
    /// </summary>
    public class InputItem
    {
        /// <summary>
        /// Backing fields for the five-digit group. Each one starts at 0, so an unset input adds or
        /// subtracts nothing in every derived formula that reads it. setInputItem and clone both
        /// copy all 122 fields of this block by name, so a field added here must also be added to
        /// both of those methods, or it will be lost when values are copied.
        /// </summary>
        private decimal _Item_10011 = 0;
		private decimal _Item_10014 = 0;
		private decimal _Item_10012 = 0;
		private decimal _Item_10013 = 0;
		private decimal _Item_10015 = 0;
		private decimal _Item_10016 = 0;
		private decimal _Item_10017 = 0;
		private decimal _Item_10018 = 0;
		private decimal _Item_11011 = 0;
		private decimal _Item_11014 = 0;
		private decimal _Item_11015 = 0;
		private decimal _Item_11016 = 0;
		private decimal _Item_11017 = 0;
		private decimal _Item_11018 = 0;
		private decimal _Item_11211 = 0;
		private decimal _Item_11214 = 0;
		private decimal _Item_11221 = 0;
		private decimal _Item_11224 = 0;
		private decimal _Item_12211 = 0;
		private decimal _Item_12214 = 0;
		private decimal _Item_11231 = 0;
		private decimal _Item_11234 = 0;
		private decimal _Item_14001 = 0;
		private decimal _Item_14004 = 0;
		private decimal _Item_18111 = 0;
		private decimal _Item_18114 = 0;
		private decimal _Item_22011 = 0;
		private decimal _Item_22014 = 0;
		private decimal _Item_22021 = 0;
		private decimal _Item_22024 = 0;
		private decimal _Item_22031 = 0;
		private decimal _Item_22034 = 0;
		private decimal _Item_22111 = 0;
		private decimal _Item_22114 = 0;
		private decimal _Item_22211 = 0;
		private decimal _Item_22214 = 0;
		private decimal _Item_22411 = 0;
		private decimal _Item_22414 = 0;
		private decimal _Item_29021 = 0;
		private decimal _Item_29024 = 0;
		private decimal _Item_29011 = 0;
		private decimal _Item_29014 = 0;
		private decimal _Item_11012 = 0;
		private decimal _Item_14012 = 0;
		private decimal _Item_15032 = 0;
		private decimal _Item_15312 = 0;
		private decimal _Item_16012 = 0;
		private decimal _Item_16212 = 0;
		private decimal _Item_16312 = 0;
		private decimal _Item_17012 = 0;
		private decimal _Item_17042 = 0;
		private decimal _Item_18012 = 0;
		private decimal _Item_11013 = 0;
		private decimal _Item_11313 = 0;
		private decimal _Item_11323 = 0;
		private decimal _Item_15033 = 0;
		private decimal _Item_16043 = 0;
		private decimal _Item_16213 = 0;
		private decimal _Item_17013 = 0;
		private decimal _Item_16023 = 0;
		private decimal _Item_18013 = 0;
		private decimal _Item_41034 = 0;
		private decimal _Item_60014 = 0;
		private decimal _Item_61114 = 0;
		private decimal _Item_61014 = 0;
		private decimal _Item_22002 = 0;
		private decimal _Item_22112 = 0;
		private decimal _Item_22322 = 0;
		private decimal _Item_22312 = 0;
		private decimal _Item_20012 = 0;
		private decimal _Item_20013 = 0;
		private decimal _Item_21012 = 0;
		private decimal _Item_21013 = 0;
		private decimal _Item_25012 = 0;
		private decimal _Item_25013 = 0;
		private decimal _Item_25022 = 0;
		private decimal _Item_25023 = 0;
		private decimal _Item_27012 = 0;
		private decimal _Item_27113 = 0;
		private decimal _Item_40012 = 0;
		private decimal _Item_40013 = 0;
		private decimal _Item_42012 = 0;
		private decimal _Item_42013 = 0;
		private decimal _Item_10020 = 0;
		private decimal _Item_10021 = 0;
		private decimal _Item_14005 = 0;
		private decimal _Item_12312 = 0;
		private decimal _Item_12313 = 0;
		private decimal _Item_16016 = 0;
		private decimal _Item_16017 = 0;
		private decimal _Item_16026 = 0;
		private decimal _Item_22215 = 0;
		private decimal _Item_22218 = 0;
		private decimal _Item_22219 = 0;
		private decimal _Item_22213 = 0;
		private decimal _Item_22216 = 0;
		private decimal _Item_22217 = 0;
		private decimal _Item_22212 = 0;
		private decimal _Item_64015 = 0;
		private decimal _Item_64035 = 0;
		private decimal _Item_68013 = 0;
		private decimal _Item_25025 = 0;
		private decimal _Item_27112 = 0;
		private decimal _Item_40015 = 0;
		private decimal _Item_40023 = 0;
		private decimal _Item_40024 = 0;
		private decimal _Item_60515 = 0;
		private decimal _Item_60516 = 0;
		private decimal _Item_63015 = 0;
		private decimal _Item_63018 = 0;
		private decimal _Item_63017 = 0;
		private decimal _Item_55011 = 0;
		private decimal _Item_66026 = 0;
		private decimal _Item_66035 = 0;
		private decimal _Item_66036 = 0;
		private decimal _Item_66030 = 0;
		private decimal _Item_67116 = 0;
		private decimal _Item_67118 = 0;
		private decimal _Item_67110 = 0;
		private decimal _Item_60000 = 0;
		private decimal _Item_60010 = 0;
		private decimal _Item_60020 = 0;

        /// <summary>
        /// Backing fields for the three-digit group, 66 in all, also zero at start. As with the
        /// block above, setInputItem and clone list each of these fields by hand, so a new field
        /// must also be added to both methods.
        /// </summary>
        private decimal _Item_001=0;
        private decimal _Item_003=0;
        private decimal _Item_008=0;
        private decimal _Item_010=0;
        private decimal _Item_012=0;
        private decimal _Item_013=0;
        private decimal _Item_018=0;
        private decimal _Item_022=0;
        private decimal _Item_023=0;
        private decimal _Item_025=0;
        private decimal _Item_028=0;
        private decimal _Item_026=0;
        private decimal _Item_031=0;
        private decimal _Item_030=0;
        private decimal _Item_035=0;
        private decimal _Item_033=0;
        private decimal _Item_038=0;
        private decimal _Item_040=0;
        private decimal _Item_043=0;
        private decimal _Item_045=0;
        private decimal _Item_048=0;
        private decimal _Item_046=0;
        private decimal _Item_053=0;
        private decimal _Item_055=0;
        private decimal _Item_057=0;
        private decimal _Item_058=0;
        private decimal _Item_060=0;
        private decimal _Item_059=0;
        private decimal _Item_061=0;
        private decimal _Item_064=0;
        private decimal _Item_065=0;
        private decimal _Item_066=0;
        private decimal _Item_067=0;
        private decimal _Item_068=0;
        private decimal _Item_069=0;
        private decimal _Item_070=0;
        private decimal _Item_071=0;
        private decimal _Item_074=0;
        private decimal _Item_072=0;
        private decimal _Item_073=0;
        private decimal _Item_075=0;
        private decimal _Item_076=0;
        private decimal _Item_077=0;
        private decimal _Item_078=0;
        private decimal _Item_079=0;
        private decimal _Item_080=0;
        private decimal _Item_081=0;
        private decimal _Item_082=0;
        private decimal _Item_084=0;
        private decimal _Item_085=0;
        private decimal _Item_086=0;
        private decimal _Item_087=0;
        private decimal _Item_088=0;
        private decimal _Item_089=0;
        private decimal _Item_090=0;
        private decimal _Item_091=0;
        private decimal _Item_092=0;
        private decimal _Item_093=0;
        private decimal _Item_094=0;
        private decimal _Item_095=0;
        private decimal _Item_096=0;
        private decimal _Item_097=0;
        private decimal _Item_098=0;
        private decimal _Item_099=0;
        private decimal _Item_100=0;
        private decimal _Item_101=0;



        /// <summary>
        /// Leaves every field at 0. In that state every derived property also returns 0: all the
        /// formulas are sums and differences, and the clamped terms in Item8, Item18, Item25 and
        /// Item35 resolve to 0 when their inputs are 0.
        /// </summary>
        public InputItem()
        {
        }

        /// <summary>
        /// Every stored property follows this plain get/set pattern, with no change notification.
        /// Derived properties read through these accessors, so a set here is seen by the very next
        /// read of any total that depends on it.
        /// </summary>
        public decimal Item_10011
        {
            get { return _Item_10011; }
            set { _Item_10011 = value; }
        }
		public decimal Item_10014
		{
			get { return _Item_10014; }
			set { _Item_10014 = value; }
		}
		public decimal Item_10012
		{
			get { return _Item_10012; }
			set { _Item_10012 = value; }
		}
		public decimal Item_10013
		{
			get { return _Item_10013; }
			set { _Item_10013 = value; }
		}
		public decimal Item_10015
		{
			get { return _Item_10015; }
			set { _Item_10015 = value; }
		}
		public decimal Item_10016
		{
			get { return _Item_10016; }
			set { _Item_10016 = value; }
		}
		public decimal Item_10017
		{
			get { return _Item_10017; }
			set { _Item_10017 = value; }
		}
		public decimal Item_10018
		{
			get { return _Item_10018; }
			set { _Item_10018 = value; }
		}
		public decimal Item_11011
		{
			get { return _Item_11011; }
			set { _Item_11011 = value; }
		}
		public decimal Item_11014
		{
			get { return _Item_11014; }
			set { _Item_11014 = value; }
		}
		public decimal Item_11015
		{
			get { return _Item_11015; }
			set { _Item_11015 = value; }
		}
		public decimal Item_11016
		{
			get { return _Item_11016; }
			set { _Item_11016 = value; }
		}
		public decimal Item_11017
		{
			get { return _Item_11017; }
			set { _Item_11017 = value; }
		}
		public decimal Item_11018
		{
			get { return _Item_11018; }
			set { _Item_11018 = value; }
		}
		public decimal Item_11211
		{
			get { return _Item_11211; }
			set { _Item_11211 = value; }
		}
		public decimal Item_11214
		{
			get { return _Item_11214; }
			set { _Item_11214 = value; }
		}
		public decimal Item_11221
		{
			get { return _Item_11221; }
			set { _Item_11221 = value; }
		}
		public decimal Item_11224
		{
			get { return _Item_11224; }
			set { _Item_11224 = value; }
		}
		public decimal Item_12211
		{
			get { return _Item_12211; }
			set { _Item_12211 = value; }
		}
		public decimal Item_12214
		{
			get { return _Item_12214; }
			set { _Item_12214 = value; }
		}
		public decimal Item_11231
		{
			get { return _Item_11231; }
			set { _Item_11231 = value; }
		}
		public decimal Item_11234
		{
			get { return _Item_11234; }
			set { _Item_11234 = value; }
		}
		public decimal Item_14001
		{
			get { return _Item_14001; }
			set { _Item_14001 = value; }
		}
		public decimal Item_14004
		{
			get { return _Item_14004; }
			set { _Item_14004 = value; }
		}
		public decimal Item_18111
		{
			get { return _Item_18111; }
			set { _Item_18111 = value; }
		}
		public decimal Item_18114
		{
			get { return _Item_18114; }
			set { _Item_18114 = value; }
		}
		public decimal Item_22011
		{
			get { return _Item_22011; }
			set { _Item_22011 = value; }
		}
		public decimal Item_22014
		{
			get { return _Item_22014; }
			set { _Item_22014 = value; }
		}
		public decimal Item_22021
		{
			get { return _Item_22021; }
			set { _Item_22021 = value; }
		}
		public decimal Item_22024
		{
			get { return _Item_22024; }
			set { _Item_22024 = value; }
		}
		public decimal Item_22031
		{
			get { return _Item_22031; }
			set { _Item_22031 = value; }
		}
		public decimal Item_22034
		{
			get { return _Item_22034; }
			set { _Item_22034 = value; }
		}
		public decimal Item_22111
		{
			get { return _Item_22111; }
			set { _Item_22111 = value; }
		}
		public decimal Item_22114
		{
			get { return _Item_22114; }
			set { _Item_22114 = value; }
		}
		public decimal Item_22211
		{
			get { return _Item_22211; }
			set { _Item_22211 = value; }
		}
		public decimal Item_22214
		{
			get { return _Item_22214; }
			set { _Item_22214 = value; }
		}
		public decimal Item_22411
		{
			get { return _Item_22411; }
			set { _Item_22411 = value; }
		}
		public decimal Item_22414
		{
			get { return _Item_22414; }
			set { _Item_22414 = value; }
		}
		public decimal Item_29021
		{
			get { return _Item_29021; }
			set { _Item_29021 = value; }
		}
		public decimal Item_29024
		{
			get { return _Item_29024; }
			set { _Item_29024 = value; }
		}
		public decimal Item_29011
		{
			get { return _Item_29011; }
			set { _Item_29011 = value; }
		}
		public decimal Item_29014
		{
			get { return _Item_29014; }
			set { _Item_29014 = value; }
		}
		public decimal Item_11012
		{
			get { return _Item_11012; }
			set { _Item_11012 = value; }
		}
		public decimal Item_14012
		{
			get { return _Item_14012; }
			set { _Item_14012 = value; }
		}
		public decimal Item_15032
		{
			get { return _Item_15032; }
			set { _Item_15032 = value; }
		}
		public decimal Item_15312
		{
			get { return _Item_15312; }
			set { _Item_15312 = value; }
		}
		public decimal Item_16012
		{
			get { return _Item_16012; }
			set { _Item_16012 = value; }
		}
		public decimal Item_16212
		{
			get { return _Item_16212; }
			set { _Item_16212 = value; }
		}
		public decimal Item_16312
		{
			get { return _Item_16312; }
			set { _Item_16312 = value; }
		}
		public decimal Item_17012
		{
			get { return _Item_17012; }
			set { _Item_17012 = value; }
		}
		public decimal Item_17042
		{
			get { return _Item_17042; }
			set { _Item_17042 = value; }
		}
		public decimal Item_18012
		{
			get { return _Item_18012; }
			set { _Item_18012 = value; }
		}
		public decimal Item_11013
		{
			get { return _Item_11013; }
			set { _Item_11013 = value; }
		}
		public decimal Item_11313
		{
			get { return _Item_11313; }
			set { _Item_11313 = value; }
		}
		public decimal Item_11323
		{
			get { return _Item_11323; }
			set { _Item_11323 = value; }
		}
		public decimal Item_15033
		{
			get { return _Item_15033; }
			set { _Item_15033 = value; }
		}
		public decimal Item_16043
		{
			get { return _Item_16043; }
			set { _Item_16043 = value; }
		}
		public decimal Item_16213
		{
			get { return _Item_16213; }
			set { _Item_16213 = value; }
		}
		public decimal Item_17013
		{
			get { return _Item_17013; }
			set { _Item_17013 = value; }
		}
		public decimal Item_16023
		{
			get { return _Item_16023; }
			set { _Item_16023 = value; }
		}
		public decimal Item_18013
		{
			get { return _Item_18013; }
			set { _Item_18013 = value; }
		}
		public decimal Item_41034
		{
			get { return _Item_41034; }
			set { _Item_41034 = value; }
		}
		public decimal Item_60014
		{
			get { return _Item_60014; }
			set { _Item_60014 = value; }
		}
		public decimal Item_61114
		{
			get { return _Item_61114; }
			set { _Item_61114 = value; }
		}
		public decimal Item_61014
		{
			get { return _Item_61014; }
			set { _Item_61014 = value; }
		}
		public decimal Item_22002
		{
			get { return _Item_22002; }
			set { _Item_22002 = value; }
		}
		public decimal Item_22112
		{
			get { return _Item_22112; }
			set { _Item_22112 = value; }
		}
		public decimal Item_22322
		{
			get { return _Item_22322; }
			set { _Item_22322 = value; }
		}
		public decimal Item_22312
		{
			get { return _Item_22312; }
			set { _Item_22312 = value; }
		}
		public decimal Item_20012
		{
			get { return _Item_20012; }
			set { _Item_20012 = value; }
		}
		public decimal Item_20013
		{
			get { return _Item_20013; }
			set { _Item_20013 = value; }
		}
		public decimal Item_21012
		{
			get { return _Item_21012; }
			set { _Item_21012 = value; }
		}
		public decimal Item_21013
		{
			get { return _Item_21013; }
			set { _Item_21013 = value; }
		}
		public decimal Item_25012
		{
			get { return _Item_25012; }
			set { _Item_25012 = value; }
		}
		public decimal Item_25013
		{
			get { return _Item_25013; }
			set { _Item_25013 = value; }
		}
		public decimal Item_25022
		{
			get { return _Item_25022; }
			set { _Item_25022 = value; }
		}
		public decimal Item_25023
		{
			get { return _Item_25023; }
			set { _Item_25023 = value; }
		}
		public decimal Item_27012
		{
			get { return _Item_27012; }
			set { _Item_27012 = value; }
		}
		public decimal Item_27113
		{
			get { return _Item_27113; }
			set { _Item_27113 = value; }
		}
		public decimal Item_40012
		{
			get { return _Item_40012; }
			set { _Item_40012 = value; }
		}
		public decimal Item_40013
		{
			get { return _Item_40013; }
			set { _Item_40013 = value; }
		}
		public decimal Item_42012
		{
			get { return _Item_42012; }
			set { _Item_42012 = value; }
		}
		public decimal Item_42013
		{
			get { return _Item_42013; }
			set { _Item_42013 = value; }
		}
		public decimal Item_10020
		{
			get { return _Item_10020; }
			set { _Item_10020 = value; }
		}
		public decimal Item_10021
		{
			get { return _Item_10021; }
			set { _Item_10021 = value; }
		}
		public decimal Item_14005
		{
			get { return _Item_14005; }
			set { _Item_14005 = value; }
		}
		public decimal Item_12312
		{
			get { return _Item_12312; }
			set { _Item_12312 = value; }
		}
		public decimal Item_12313
		{
			get { return _Item_12313; }
			set { _Item_12313 = value; }
		}
		public decimal Item_16016
		{
			get { return _Item_16016; }
			set { _Item_16016 = value; }
		}
		public decimal Item_16017
		{
			get { return _Item_16017; }
			set { _Item_16017 = value; }
		}
		public decimal Item_16026
		{
			get { return _Item_16026; }
			set { _Item_16026 = value; }
		}
		public decimal Item_22215
		{
			get { return _Item_22215; }
			set { _Item_22215 = value; }
		}
		public decimal Item_22218
		{
			get { return _Item_22218; }
			set { _Item_22218 = value; }
		}
		public decimal Item_22219
		{
			get { return _Item_22219; }
			set { _Item_22219 = value; }
		}
		public decimal Item_22213
		{
			get { return _Item_22213; }
			set { _Item_22213 = value; }
		}
		public decimal Item_22216
		{
			get { return _Item_22216; }
			set { _Item_22216 = value; }
		}
		public decimal Item_22217
		{
			get { return _Item_22217; }
			set { _Item_22217 = value; }
		}
		public decimal Item_22212
		{
			get { return _Item_22212; }
			set { _Item_22212 = value; }
		}
		public decimal Item_64015
		{
			get { return _Item_64015; }
			set { _Item_64015 = value; }
		}
		public decimal Item_64035
		{
			get { return _Item_64035; }
			set { _Item_64035 = value; }
		}
		public decimal Item_68013
		{
			get { return _Item_68013; }
			set { _Item_68013 = value; }
		}
		public decimal Item_25025
		{
			get { return _Item_25025; }
			set { _Item_25025 = value; }
		}
		public decimal Item_27112
		{
			get { return _Item_27112; }
			set { _Item_27112 = value; }
		}
		public decimal Item_40015
		{
			get { return _Item_40015; }
			set { _Item_40015 = value; }
		}
		public decimal Item_40023
		{
			get { return _Item_40023; }
			set { _Item_40023 = value; }
		}
		public decimal Item_40024
		{
			get { return _Item_40024; }
			set { _Item_40024 = value; }
		}
		public decimal Item_60515
		{
			get { return _Item_60515; }
			set { _Item_60515 = value; }
		}
		public decimal Item_60516
		{
			get { return _Item_60516; }
			set { _Item_60516 = value; }
		}
		public decimal Item_63015
		{
			get { return _Item_63015; }
			set { _Item_63015 = value; }
		}
		public decimal Item_63018
		{
			get { return _Item_63018; }
			set { _Item_63018 = value; }
		}
		public decimal Item_63017
		{
			get { return _Item_63017; }
			set { _Item_63017 = value; }
		}
		public decimal Item_55011
		{
			get { return _Item_55011; }
			set { _Item_55011 = value; }
		}
		public decimal Item_66026
		{
			get { return _Item_66026; }
			set { _Item_66026 = value; }
		}
		public decimal Item_66035
		{
			get { return _Item_66035; }
			set { _Item_66035 = value; }
		}
		public decimal Item_66036
		{
			get { return _Item_66036; }
			set { _Item_66036 = value; }
		}
		public decimal Item_66030
		{
			get { return _Item_66030; }
			set { _Item_66030 = value; }
		}
		public decimal Item_67116
		{
			get { return _Item_67116; }
			set { _Item_67116 = value; }
		}
		public decimal Item_67118
		{
			get { return _Item_67118; }
			set { _Item_67118 = value; }
		}
		public decimal Item_67110
		{
			get { return _Item_67110; }
			set { _Item_67110 = value; }
		}
		public decimal Item_60000
		{
			get { return _Item_60000; }
			set { _Item_60000 = value; }
		}
		public decimal Item_60010
		{
			get { return _Item_60010; }
			set { _Item_60010 = value; }
		}
		public decimal Item_60020
		{
			get { return _Item_60020; }
			set { _Item_60020 = value; }
		}

        //ここから下は、自動生成
        public decimal Item_001
        {
            get { return _Item_001; }
            // Item_001, Item_003 and Item_008 are summed by Item_009, the root of the three-digit
            // tree's first subtotal.
            set { _Item_001 = value; }
        }


        public decimal Item_003
        {
            get { return _Item_003; }
            set { _Item_003 = value; }
        }


        public decimal Item_008
        {
            get { return _Item_008; }
            set { _Item_008 = value; }
        }


        public decimal Item_010
        {
            get { return _Item_010; }
            // Item_010, Item_012 and Item_013 are subtracted from Item_020 in Item_018.
            set { _Item_010 = value; }
        }


        public decimal Item_012
        {
            get { return _Item_012; }
            set { _Item_012 = value; }
        }


        public decimal Item_013
        {
            get { return _Item_013; }
            set { _Item_013 = value; }
        }


        public decimal Item_022
        {
            get { return _Item_022; }
            set { _Item_022 = value; }
        }


        public decimal Item_023
        {
            get { return _Item_023; }
            set { _Item_023 = value; }
        }


        public decimal Item_025
        {
            get { return _Item_025; }
            set { _Item_025 = value; }
        }


        public decimal Item_028
        {
            get { return _Item_028; }
            set { _Item_028 = value; }
        }


        public decimal Item_026
        {
            get { return _Item_026; }
            set { _Item_026 = value; }
        }


        public decimal Item_031
        {
            get { return _Item_031; }
            set { _Item_031 = value; }
        }


        public decimal Item_030
        {
            get { return _Item_030; }
            set { _Item_030 = value; }
        }


        public decimal Item_035
        {
            get { return _Item_035; }
            set { _Item_035 = value; }
        }


        public decimal Item_033
        {
            get { return _Item_033; }
            set { _Item_033 = value; }
        }


        public decimal Item_038
        {
            get { return _Item_038; }
            set { _Item_038 = value; }
        }


        public decimal Item_040
        {
            get { return _Item_040; }
            set { _Item_040 = value; }
        }


        public decimal Item_043
        {
            get { return _Item_043; }
            set { _Item_043 = value; }
        }


        public decimal Item_045
        {
            get { return _Item_045; }
            set { _Item_045 = value; }
        }


        public decimal Item_048
        {
            get { return _Item_048; }
            set { _Item_048 = value; }
        }


        public decimal Item_046
        {
            get { return _Item_046; }
            set { _Item_046 = value; }
        }


        public decimal Item_053
        {
            get { return _Item_053; }
            set { _Item_053 = value; }
        }


        public decimal Item_057
        {
            get { return _Item_057; }
            set { _Item_057 = value; }
        }


        public decimal Item_058
        {
            get { return _Item_058; }
            set { _Item_058 = value; }
        }


        public decimal Item_060
        {
            get { return _Item_060; }
            set { _Item_060 = value; }
        }


        public decimal Item_059
        {
            get { return _Item_059; }
            set { _Item_059 = value; }
        }


        public decimal Item_061
        {
            get { return _Item_061; }
            set { _Item_061 = value; }
        }


        public decimal Item_064
        {
            get { return _Item_064; }
            set { _Item_064 = value; }
        }


        public decimal Item_065
        {
            get { return _Item_065; }
            set { _Item_065 = value; }
        }


        public decimal Item_066
        {
            get { return _Item_066; }
            set { _Item_066 = value; }
        }


        public decimal Item_067
        {
            get { return _Item_067; }
            set { _Item_067 = value; }
        }


        public decimal Item_068
        {
            get { return _Item_068; }
            set { _Item_068 = value; }
        }


        public decimal Item_069
        {
            get { return _Item_069; }
            set { _Item_069 = value; }
        }


        public decimal Item_070
        {
            get { return _Item_070; }
            set { _Item_070 = value; }
        }


        public decimal Item_071
        {
            get { return _Item_071; }
            set { _Item_071 = value; }
        }


        public decimal Item_072
        {
            get { return _Item_072; }
            set { _Item_072 = value; }
        }


        public decimal Item_073
        {
            get { return _Item_073; }
            set { _Item_073 = value; }
        }


        public decimal Item_076
        {
            get { return _Item_076; }
            set { _Item_076 = value; }
        }


        public decimal Item_077
        {
            get { return _Item_077; }
            set { _Item_077 = value; }
        }


        public decimal Item_078
        {
            get { return _Item_078; }
            set { _Item_078 = value; }
        }


        public decimal Item_079
        {
            get { return _Item_079; }
            set { _Item_079 = value; }
        }


        public decimal Item_080
        {
            get { return _Item_080; }
            set { _Item_080 = value; }
        }


        public decimal Item_081
        {
            get { return _Item_081; }
            set { _Item_081 = value; }
        }


        public decimal Item_082
        {
            get { return _Item_082; }
            set { _Item_082 = value; }
        }


        public decimal Item_084
        {
            get { return _Item_084; }
            set { _Item_084 = value; }
        }


        public decimal Item_085
        {
            get { return _Item_085; }
            set { _Item_085 = value; }
        }


        public decimal Item_086
        {
            get { return _Item_086; }
            set { _Item_086 = value; }
        }


        /// <summary>
        /// Besides being part of the three-digit group, this value is read by Item33, so it also
        /// feeds Item36 and the five-digit tree.
        /// </summary>
        public decimal Item_087
        {
            get { return _Item_087; }
            set { _Item_087 = value; }
        }


        public decimal Item_088
        {
            get { return _Item_088; }
            set { _Item_088 = value; }
        }


        public decimal Item_089
        {
            get { return _Item_089; }
            set { _Item_089 = value; }
        }


        public decimal Item_090
        {
            get { return _Item_090; }
            set { _Item_090 = value; }
        }


        public decimal Item_091
        {
            get { return _Item_091; }
            set { _Item_091 = value; }
        }


        public decimal Item_092
        {
            get { return _Item_092; }
            set { _Item_092 = value; }
        }


        public decimal Item_093
        {
            get { return _Item_093; }
            set { _Item_093 = value; }
        }


        public decimal Item_094
        {
            get { return _Item_094; }
            set { _Item_094 = value; }
        }


        public decimal Item_095
        {
            get { return _Item_095; }
            set { _Item_095 = value; }
        }


        /// <summary>
        /// Besides being part of the three-digit group, this value is read by Item26, so it also
        /// feeds Item29 and from there Item37, Item21 and Item20.
        /// </summary>
        public decimal Item_096
        {
            get { return _Item_096; }
            set { _Item_096 = value; }
        }


        public decimal Item_097
        {
            get { return _Item_097; }
            set { _Item_097 = value; }
        }


        public decimal Item_098
        {
            get { return _Item_098; }
            set { _Item_098 = value; }
        }


        public decimal Item_099
        {
            get { return _Item_099; }
            set { _Item_099 = value; }
        }


        public decimal Item_100
        {
            get { return _Item_100; }
            set { _Item_100 = value; }
        }


        public decimal Item_101
        {
            get { return _Item_101; }
            set { _Item_101 = value; }
        }


        public decimal Item1
        {
            // Adds three inputs and three signed differences. Example: 22215=100, 60014=20,
            // 11211=50, 11214=30, 11221=11224=0, 22034=10, 22031=40 gives 100+20+20+0-30 = 110.
            // The same 11211/11214 and 11221/11224 pairs appear again, with the opposite sign, in
            // Item72.
            get { return (Item_22215 + Item_60014 + Item_11211 - Item_11214 + Item_11221 - Item_11224 + Item_22034 - Item_22031); }
        }
        public decimal Item3
        {
            // A plain sum of four inputs, fed into Item9.
            get { return ( Item_22219 + Item_64015 + Item_64035 + Item_68013 ); }
        }
        public decimal Item8
        {
            get { 
                // d = Item_12211 - Item_12214. Only a positive d is kept here. A negative d is
                // dropped from Item8 and picked up instead, as -d, by Item18's own clamped term.
                decimal itemL = Item_12211 - Item_12214;
                // The comparison is strict, so d = 0 passes through unchanged and adds nothing
                // either way.
                if (itemL < 0)
                {
                    itemL = 0;
                }
                // Example: 12211=500, 12214=300 gives d=200, so Item8 = 200 + 22212 + 63015 +
                // 66035. With the inputs swapped, d=-200 is clamped to 0 and Item8 is just the
                // three-input sum.
                return itemL + Item_22212 + Item_63015 + Item_66035; }
        }
        public decimal Item9
        {
            // First-level total of the ItemN tree. It is the minuend of Item20, so a change in
            // Item1, Item3 or Item8 moves Item20 and Item18 by the same amount.
            get { return Item1 + Item3 + Item8; }
        }
        public decimal Item10
        {
            // Combines three plain inputs with three signed pairs: 11234-11231, 22011-22014 and
            // 22021-22024. Item18 subtracts the whole value.
            get { return Item_14012 + Item_14005 + Item_22218 + Item_11234 - Item_11231 + Item_22011 - Item_22014 + Item_22021 - Item_22024; }
        }
        public decimal Item12
        {
            // Passes 22112 through unchanged, so Item18 can subtract it as its own term.
            get { return Item_22112; }
        }
        public decimal Item13
        {
            // A sum of four inputs that Item18 subtracts.
            get { return Item_22213 + Item_22216 + Item_22217 + Item_66026; }
        }
        public decimal Item18
        {
            // Works out to Item9 - Item21 - Item10 - Item12 - Item13 plus the clamped term below.
            // Reading it recomputes almost the whole ItemN tree through Item20 and Item21.
            get { 
                // The mirror of Item8's clamp: it keeps only Item_12214 - Item_12211 when that is
                // positive. Taken together with Item8, which reaches Item18 through Item9 and
                // Item20, the 12211/12214 pair always raises Item18 by |12211 - 12214|.
                decimal itemL = Item_12214 - Item_12211;
                if (itemL < 0)
                {
                    itemL = 0;
                }
                // Trace with 12211=300, 12214=500: Item8 drops the -200, and this term adds +200.
                // With 12211=500, 12214=300: Item8 adds 200, which reaches this line inside
                // Item20, and this term adds 0. Item18 is 200 higher in both cases.
                return Item20 - Item10 - Item12 - Item13 + itemL; }
        }
        public decimal Item20
        {
            // Item9 minus Item21. Because Item21 is built from Item83, Item52, Item53 and Item37,
            // Item20 depends on almost every input in the five-digit group.
            get { return Item9 - Item21; }
        }
        public decimal Item21
        {
            // Item54 (equal to Item83) minus Item53, Item52 and Item37. It is read by Item20 and,
            // through Item75, by Item74, so each of those reads rebuilds Item37 and Item52 again.
            get { return Item54 - Item53 - Item52 - Item37; }
        }
        public decimal Item22
        {
            // A sum of four inputs. 11014 is also read directly by Item81 and Item117, and 10020
            // by Item55 and Item80.
            get { return Item_11014 + Item_10020 + Item_11013 + Item_15033; }
        }
        public decimal Item23
        {
            // A sum of the 11313 and 11323 inputs, one of the five parts of Item29.
            get { return Item_11313 + Item_11323; }
        }
        public decimal Item25
        {
            get { 
                // X = 16017 - 16026 + 63018 - 67116 + 16213. Item35 computes the same X, so any
                // change to this expression must be made in both places.
                decimal itemL = Item_16017 - Item_16026 + Item_63018 - Item_67116 + Item_16213;
                // Keeps only the positive part of X. A negative X is counted by Item35 instead, so
                // Item37 = Item29 - Item36 moves by exactly X either way.
                if (itemL < 0)
                {
                    itemL = 0;
                }
                return itemL; }
        }
        public decimal Item26
        {
            // Reads Item_096 from the three-digit group, which makes this ItemN total depend on a
            // three-digit input.
            get { return Item_096; }
        }
        public decimal Item28
        {
            // Passes 63017 through unchanged as the last part of Item29.
            get { return Item_63017; }
        }
        public decimal Item29
        {
            // The positive side of Item37: three input sums plus the positive part of X from
            // Item25.
            get { return Item22 + Item23 + Item25 + Item26 + Item28; }
        }
        public decimal Item30
        {
            // Mixes plus and minus terms: 16043 is subtracted and the other four inputs are added.
            // The result is the first part of Item36.
            get { return Item_16012 - Item_16043 + Item_16212 + Item_16312 + Item_17012; }
        }
        public decimal Item31
        {
            // A sum of four inputs. 11011 and 10021 also appear, with other signs, in Item55,
            // Item79 and Item82.
            get { return Item_11012 + Item_11011 + Item_10021 + Item_15032; }
        }
        public decimal Item33
        {
            // Reads Item_087 from the three-digit group, the second cross-group link after Item26.
            get { return Item_087; }
        }
        public decimal Item35
        {
            get {
                // The same X as in Item25. This getter keeps its negated negative part, so a
                // positive X adds 0 here.
                decimal itemL = Item_16017 - Item_16026 + Item_63018 - Item_67116 + Item_16213;
                if (itemL > 0)
                {
                    itemL = 0;
                }
                else
                {
                    // The else branch also takes X = 0, where negating gives zero. Example:
                    // 16017=100, 16026=300 and the rest 0 gives X=-200, so 200 is added here,
                    // while Item25 yields 0.
                    itemL = -itemL;
                }
                // Three plain inputs plus the negative part of X from above, so Item36 rises by
                // |X| whenever X is negative.
                return Item_17042 + Item_18012 + Item_67118 +  itemL; }
        }
        public decimal Item36
        {
            // The negative side of Item37, subtracted from Item29.
            get { return Item30 + Item31 + Item33 + Item35; }
        }
        public decimal Item37
        {
            // Net of Item29 and Item36. Given the split between Item25 and Item35, the X
            // expression enters this value with its own sign. Item21 subtracts it directly and,
            // through Item21, Item20 adds it.
            get { return Item29 - Item36; }
        }
        public decimal Item38
        {
            // A sum of four inputs, the first part of Item44.
            get { return Item_25023 + Item_40013 + Item_40023 + Item_42013; }
        }
        public decimal Item40
        {
            // A sum of the 20013 and 25013 inputs, added into Item44.
            get { return Item_20013 + Item_25013; }
        }
        public decimal Item43
        {
            // A sum of three inputs, added into Item44.
            get { return Item_21013 + Item_27113 + Item_40024; }
        }
        public decimal Item44
        {
            // The positive side of Item52.
            get { return Item38 + Item40 + Item43; }
        }
        public decimal Item45
        {
            // A sum of five inputs, the first part of Item51.
            get { return Item_20012 + Item_22002 + Item_25012 + Item_25022 + Item_27112; }
        }
        public decimal Item46
        {
            // The 22322 and 22312 inputs, added into Item51.
            get { return Item_22322 + Item_22312; }
        }
        public decimal Item48
        {
            // A sum of five inputs, the last part of Item51.
            get { return Item_15312 + Item_21012 + Item_27012 + Item_40012 + Item_42012; }
        }
        public decimal Item51
        {
            // The negative side of Item52.
            get { return Item45 + Item46 + Item48; }
        }
        public decimal Item52
        {
            // Item44 minus Item51. Item21 subtracts this net.
            get { return Item44 - Item51; }
        }
        public decimal Item53
        {
            // Passes 60000 through unchanged so that Item21 can subtract it. The parallel Item_053
            // in the three-digit group is a stored input instead.
            get { return Item_60000; }
        }
        public decimal Item54
        {
            // A pure alias of Item83. Because of it, Item21 starts from Item79 - Item80 + Item81 -
            // Item82.
            get { return Item83; }
        }
        public decimal Item55
        {
            // Equal to Item80 + Item82, since it is 10011 - 10020 plus 11011.
            get { return Item_10011 - Item_10020 + Item_11011; }
        }
        public decimal Item56
        {
            // Item54 + Item55 = (Item79 - Item80 + Item81 - Item82) + (Item80 + Item82), which
            // reduces to Item79 + Item81. Example: 10014=1000, 10021=100, 11014=50 gives 950
            // whatever 10011, 10020 and 11011 hold.
            get { return Item54 + Item55; }
        }
        public decimal Item57
        {
            // This and the single-input getters below it pass their values through so that Item74
            // can subtract them one by one.
            get { return Item_41034; }
        }
        public decimal Item58
        {
            // A signed difference, 12313 minus 12312. Negative when 12312 is larger.
            get { return Item_12313 - Item_12312; }
        }
        public decimal Item59
        {
            get { return Item_16023; } 
        }
        public decimal Item60
        {
            get { return Item_17013; }
        }
        public decimal Item61
        {
            get { return Item_18013; }
        }
        public decimal Item64
        {
            // The reverse of the 63018 - 67116 part of X in Item25 and Item35. The same two inputs
            // therefore reach Item74 both inside Item21 and here with the opposite sign.
            get { return Item_67116 - Item_63018; }
        }
        public decimal Item65
        {
            get { return Item_67110; }
        }
        public decimal Item66
        {
            // Negated, so Item74, which subtracts Item66, ends up adding Item_61014.
            get { return -Item_61014; }
        }
        public decimal Item67
        {
            // The 66036 and 66030 inputs, subtracted in Item74.
            get { return Item_66036 + Item_66030; }
        }
        public decimal Item68
        {
            // Negated like Item66, so Item74 ends up adding Item_61114.
            get { return -Item_61114; }
        }
        public decimal Item69
        {
            // This and the next two getters are each a signed difference of a pair of inputs, each
            // taken in a fixed order.
            get { return Item_18111 - Item_18114; }
        }
        public decimal Item70
        {
            get { return Item_29014 - Item_29011; }
        }
        public decimal Item71
        {
            get { return Item_14001 - Item_14004; }
        }
        public decimal Item72
        {
            // Four signed pairs. The first two pairs are the same ones Item1 adds with these
            // signs, and the 12211/12214 pair is the one Item8 and Item18 clamp. Here it is taken
            // raw, unclamped.
            get { return Item_11211 - Item_11214 + Item_11221 - Item_11224 + Item_11231 - Item_11234 + Item_12211 - Item_12214; }
        }
        public decimal Item73
        {
            // Seven signed pairs of inputs from the 22xxx and 29xxx groups, each taken as the
            // 4-ending input minus the 1-ending one. Item10 and Item1 use three of these pairs
            // with the opposite sign.
            get { return Item_22014 - Item_22011 + Item_22024 - Item_22021 + Item_22034 - Item_22031 + Item_22114 - Item_22111 + Item_22214 - Item_22211 + Item_22414 - Item_22411 + Item_29024 - Item_29021; }
        }
        public decimal Item74
        {
            // Starts from Item75 (that is, Item21) and subtracts sixteen adjustment getters.
            // Example: Item21=1000 with the subtracted items summing to 300 gives 700. Item66 or
            // Item68 lower that sum when their inputs are positive.
            get { return Item75 - Item57 - Item58 - Item59 - Item60 - Item61 - Item64 - Item65 - Item66 - Item67 - Item68 - Item69 - Item70 - Item71 - Item72 - Item73; }
        }
        public decimal Item75
        {
            // An alias of Item21, so Item74 starts from the same figure that Item20 subtracts.
            get { return Item21; }
        }
        public decimal Item76
        {
            // This and the next two getters are single-input pass-throughs with no other reader
            // shown here.
            get { return Item_40015; }
        }
        public decimal Item77
        {
            get { return Item_25025; }
        }
        public decimal Item78
        {
            get { return Item_16016; }
        }
        public decimal Item79
        {
            // Item79 through Item82 are the four terms of Item83. Example: 10014=900, 10021=100
            // gives Item79=800. 10011=500, 10020=50 gives Item80=450. 11014=70 and 11011=20 then
            // give Item83 = 800 - 450 + 70 - 20 = 400.
            get { return Item_10014 - Item_10021; }
        }
        public decimal Item80
        {
            get { return Item_10011 - Item_10020; }
        }
        public decimal Item81
        {
            get { return Item_11014; }
        }
        public decimal Item82
        {
            get { return Item_11011; }
        }
        public decimal Item83
        {
            // Item54 aliases this value, so it is the starting point of Item21, and through Item21
            // of Item20, Item18, Item74 and Item75.
            get { return Item79 - Item80 + Item81 - Item82; }
        }
        public decimal Item110
        {
            // A sum of three single-input getters, 10013, 10016 and 10018.
            get { return Item111 + Item112 + Item113; }
        }
        public decimal Item111
        {
            get { return Item_10013; }
        }
        public decimal Item112
        {
            get { return Item_10016; }
        }
        public decimal Item113
        {
            get { return Item_10018; }
        }
        public decimal Item117
        {
            // Returns the same input as Item81.
            get { return Item_11014; }
        }
        public decimal Item118
        {
            get { return Item_11016; }
        }
        public decimal Item119
        {
            // An alias of Item56, which reduces to Item79 + Item81. It is not the same value as
            // Item_119 further down.
            get { return Item56; }
        }
        public decimal Item120
        {
            get { return Item_11018; }
        }


        public decimal Item_009
        {
            get
            {
                // The root subtotal of the three-digit tree, built from stored Item_001, Item_003
                // and Item_008. It has the same shape as Item9.
                return Item_001 + Item_003 + Item_008;
            }
        }
        public decimal Item_018
        {
            get
            {
                // Item_020 minus three stored inputs. Unlike Item18, it has no clamped extra term,
                // so it is a plain linear result.
                return Item_020 - Item_010 - Item_012 - Item_013;
            }
            set
            { 
                
            }
        }
        public decimal Item_020
        {
            get
            {
                // Item_009 minus Item_021, the same shape as Item20.
                return Item_009 - Item_021;
            }
        }
        public decimal Item_021
        {
            get
            {
                // Reads Item_083 directly, where Item21 goes through Item54. Item_053 here is a
                // stored input, while Item53 is derived from 60000.
                return Item_083 - Item_053 - Item_052 - Item_037;
            }
        }
        public decimal Item_029
        {
            get
            {
                // A sum of five stored three-digit inputs. None of them are clamped, unlike Item25
                // in the other tree.
                return Item_022 + Item_023 + Item_025 + Item_026 + Item_028;
            }
        }
        public decimal Item_036
        {
            get
            {
                // A sum of four stored inputs, subtracted in Item_037.
                return Item_030 + Item_031 + Item_033 + Item_035;
            }
        }
        public decimal Item_037
        {
            get
            {
                // Net of Item_029 and Item_036. Item_021 subtracts this value, and Item_054 adds
                // it back.
                return Item_029 - Item_036;
            }
        }
        public decimal Item_044
        {
            get
            {
                // A sum of three stored inputs, the positive side of Item_052.
                return Item_038 + Item_040 + Item_043;
            }
        }
        public decimal Item_051
        {
            get
            {
                // A sum of three stored inputs, the negative side of Item_052.
                return Item_045 + Item_046 + Item_048;
            }
        }
        public decimal Item_052
        {
            get
            {
                // Net of Item_044 and Item_051, the same shape as Item52.
                return Item_044 - Item_051;
            }
        }
        public decimal Item_054
        {
            get
            {
                // Substituting Item_021 = Item_083 - Item_053 - Item_052 - Item_037 cancels the
                // other three terms, so this always equals Item_083. Example: Item_083=400,
                // Item_053=10, Item_052=30, Item_037=60 gives Item_021=300, and 300+60+30+10 =
                // 400.
                return Item_021 + Item_037 + Item_052 + Item_053;
            }
        }
        public decimal Item_055
        {
            get
            {
                // Sums two stored inputs, the same pattern as Item55 = Item80 + Item82.
                return Item_080 + Item_082;
            }
            set
            { 
                
            }
        }
        public decimal Item_056
        {
            get
            {
                // Since Item_054 equals Item_083, this reduces to Item_079 + Item_081, just as
                // Item56 reduces to Item79 + Item81.
                return Item_054 + Item_055;
            }
        }
        public decimal Item_074
        {
            get
            {
                // Item_075 (equal to Item_021) minus sixteen stored three-digit inputs. Unlike
                // Item74, none of these terms is negated first, so each one always lowers the
                // result.
                return Item_075 - Item_057 - Item_058 - Item_059 - Item_060 - Item_061 - Item_064 - Item_065 - Item_066 - Item_067 - Item_068 - Item_069 - Item_070 - Item_071 - Item_072 - Item_073;
            }
            set
            {
                
            }
        }
        public decimal Item_075
        {
            get
            {
                // An alias of Item_021.
                return Item_021;
            }
            set
            {   
                
            }
        }
        public decimal Item_083
        {
            get
            {
                // Combines four stored inputs with the same signs as Item83. It is the base for
                // Item_021 and Item_054.
                return Item_079 - Item_080 + Item_081 - Item_082;
            }
        }
        public decimal Item_119
        {
            get
            {
                // Reads two five-digit inputs, 10011 and 11011, although its name follows the
                // three-digit pattern. It is a different value from Item119, which reduces to
                // Item79 + Item81.
                return Item_10011 + Item_11011;
            }
        }



        /// <summary>
        /// Overwrites every stored field of this instance with the values from item, reading item's
        /// private fields directly. A null argument throws NullReferenceException on the first
        /// assignment, before any field has changed. Passing this instance leaves it unchanged.
        /// Derived properties need no copying, because they are recomputed from the new values on
        /// the next read.
        /// </summary>
        public void setInputItem(InputItem item)
        {
            // The order of these assignments makes no difference: each one copies a separate
            // decimal value, and nothing is computed while copying.
            _Item_10011 = item._Item_10011;
			_Item_10014 = item._Item_10014;
			_Item_10012 = item._Item_10012;
			_Item_10013 = item._Item_10013;
			_Item_10015 = item._Item_10015;
			_Item_10016 = item._Item_10016;
			_Item_10017 = item._Item_10017;
			_Item_10018 = item._Item_10018;
			_Item_11011 = item._Item_11011;
			_Item_11014 = item._Item_11014;
			_Item_11015 = item._Item_11015;
			_Item_11016 = item._Item_11016;
			_Item_11017 = item._Item_11017;
			_Item_11018 = item._Item_11018;
			_Item_11211 = item._Item_11211;
			_Item_11214 = item._Item_11214;
			_Item_11221 = item._Item_11221;
			_Item_11224 = item._Item_11224;
			_Item_12211 = item._Item_12211;
			_Item_12214 = item._Item_12214;
			_Item_11231 = item._Item_11231;
			_Item_11234 = item._Item_11234;
			_Item_14001 = item._Item_14001;
			_Item_14004 = item._Item_14004;
			_Item_18111 = item._Item_18111;
			_Item_18114 = item._Item_18114;
			_Item_22011 = item._Item_22011;
			_Item_22014 = item._Item_22014;
			_Item_22021 = item._Item_22021;
			_Item_22024 = item._Item_22024;
			_Item_22031 = item._Item_22031;
			_Item_22034 = item._Item_22034;
			_Item_22111 = item._Item_22111;
			_Item_22114 = item._Item_22114;
			_Item_22211 = item._Item_22211;
			_Item_22214 = item._Item_22214;
			_Item_22411 = item._Item_22411;
			_Item_22414 = item._Item_22414;
			_Item_29021 = item._Item_29021;
			_Item_29024 = item._Item_29024;
			_Item_29011 = item._Item_29011;
			_Item_29014 = item._Item_29014;
			_Item_11012 = item._Item_11012;
			_Item_14012 = item._Item_14012;
			_Item_15032 = item._Item_15032;
			_Item_15312 = item._Item_15312;
			_Item_16012 = item._Item_16012;
			_Item_16212 = item._Item_16212;
			_Item_16312 = item._Item_16312;
			_Item_17012 = item._Item_17012;
			_Item_17042 = item._Item_17042;
			_Item_18012 = item._Item_18012;
			_Item_11013 = item._Item_11013;
			_Item_11313 = item._Item_11313;
			_Item_11323 = item._Item_11323;
			_Item_15033 = item._Item_15033;
			_Item_16043 = item._Item_16043;
			_Item_16213 = item._Item_16213;
			_Item_17013 = item._Item_17013;
			_Item_16023 = item._Item_16023;
			_Item_18013 = item._Item_18013;
			_Item_41034 = item._Item_41034;
			_Item_60014 = item._Item_60014;
			_Item_61114 = item._Item_61114;
			_Item_61014 = item._Item_61014;
			_Item_22002 = item._Item_22002;
			_Item_22112 = item._Item_22112;
			_Item_22322 = item._Item_22322;
			_Item_22312 = item._Item_22312;
			_Item_20012 = item._Item_20012;
			_Item_20013 = item._Item_20013;
			_Item_21012 = item._Item_21012;
			_Item_21013 = item._Item_21013;
			_Item_25012 = item._Item_25012;
			_Item_25013 = item._Item_25013;
			_Item_25022 = item._Item_25022;
			_Item_25023 = item._Item_25023;
			_Item_27012 = item._Item_27012;
			_Item_27113 = item._Item_27113;
			_Item_40012 = item._Item_40012;
			_Item_40013 = item._Item_40013;
			_Item_42012 = item._Item_42012;
			_Item_42013 = item._Item_42013;
			_Item_10020 = item._Item_10020;
			_Item_10021 = item._Item_10021;
			_Item_14005 = item._Item_14005;
			_Item_12312 = item._Item_12312;
			_Item_12313 = item._Item_12313;
			_Item_16016 = item._Item_16016;
			_Item_16017 = item._Item_16017;
			_Item_16026 = item._Item_16026;
			_Item_22215 = item._Item_22215;
			_Item_22218 = item._Item_22218;
			_Item_22219 = item._Item_22219;
			_Item_22213 = item._Item_22213;
			_Item_22216 = item._Item_22216;
			_Item_22217 = item._Item_22217;
			_Item_22212 = item._Item_22212;
			_Item_64015 = item._Item_64015;
			_Item_64035 = item._Item_64035;
			_Item_68013 = item._Item_68013;
			_Item_25025 = item._Item_25025;
			_Item_27112 = item._Item_27112;
			_Item_40015 = item._Item_40015;
			_Item_40023 = item._Item_40023;
			_Item_40024 = item._Item_40024;
			_Item_60515 = item._Item_60515;
			_Item_60516 = item._Item_60516;
			_Item_63015 = item._Item_63015;
			_Item_63018 = item._Item_63018;
			_Item_63017 = item._Item_63017;
			_Item_55011 = item._Item_55011;
			_Item_66026 = item._Item_66026;
			_Item_66035 = item._Item_66035;
			_Item_66036 = item._Item_66036;
			_Item_66030 = item._Item_66030;
			_Item_67116 = item._Item_67116;
			_Item_67118 = item._Item_67118;
			_Item_67110 = item._Item_67110;
			_Item_60000 = item._Item_60000;
			_Item_60010 = item._Item_60010;
			_Item_60020 = item._Item_60020;
            
            //ここから下は、自動生成
            _Item_001 = item._Item_001;
            _Item_003 = item._Item_003;
            _Item_008 = item._Item_008;
            _Item_010 = item._Item_010;
            _Item_012 = item._Item_012;
            _Item_013 = item._Item_013;
            _Item_018 = item._Item_018;
            _Item_022 = item._Item_022;
            _Item_023 = item._Item_023;
            _Item_025 = item._Item_025;
            _Item_028 = item._Item_028;
            _Item_026 = item._Item_026;
            _Item_031 = item._Item_031;
            _Item_030 = item._Item_030;
            _Item_035 = item._Item_035;
            _Item_033 = item._Item_033;
            _Item_038 = item._Item_038;
            _Item_040 = item._Item_040;
            _Item_043 = item._Item_043;
            _Item_045 = item._Item_045;
            _Item_048 = item._Item_048;
            _Item_046 = item._Item_046;
            _Item_053 = item._Item_053;
            _Item_055 = item._Item_055;
            _Item_057 = item._Item_057;
            _Item_058 = item._Item_058;
            _Item_060 = item._Item_060;
            _Item_059 = item._Item_059;
            _Item_061 = item._Item_061;
            _Item_064 = item._Item_064;
            _Item_065 = item._Item_065;
            _Item_066 = item._Item_066;
            _Item_067 = item._Item_067;
            _Item_068 = item._Item_068;
            _Item_069 = item._Item_069;
            _Item_070 = item._Item_070;
            _Item_071 = item._Item_071;
            _Item_074 = item._Item_074;
            _Item_072 = item._Item_072;
            _Item_073 = item._Item_073;
            _Item_075 = item._Item_075;
            _Item_076 = item._Item_076;
            _Item_077 = item._Item_077;
            _Item_078 = item._Item_078;
            _Item_079 = item._Item_079;
            _Item_080 = item._Item_080;
            _Item_081 = item._Item_081;
            _Item_082 = item._Item_082;
            _Item_084 = item._Item_084;
            _Item_085 = item._Item_085;
            _Item_086 = item._Item_086;
            _Item_087 = item._Item_087;
            _Item_088 = item._Item_088;
            _Item_089 = item._Item_089;
            _Item_090 = item._Item_090;
            _Item_091 = item._Item_091;
            _Item_092 = item._Item_092;
            _Item_093 = item._Item_093;
            _Item_094 = item._Item_094;
            _Item_095 = item._Item_095;
            _Item_096 = item._Item_096;
            _Item_097 = item._Item_097;
            _Item_098 = item._Item_098;
            _Item_099 = item._Item_099;
            _Item_100 = item._Item_100;
            _Item_101 = item._Item_101;
        }

        /// <summary>
        /// Builds a new instance holding the same stored values. decimal is a value type, so a
        /// later set on either instance leaves the other unchanged. Derived values match until one
        /// of the two is changed.
        /// </summary>
        public InputItem clone()
        {
            // Starts from an all-zero instance, so any field left out of the list below would stay
            // at 0 in the copy.
            InputItem inputItem = new InputItem();
            inputItem._Item_10011 = _Item_10011;
            inputItem._Item_10014 = _Item_10014;
            inputItem._Item_10012 = _Item_10012;
            inputItem._Item_10013 = _Item_10013;
            inputItem._Item_10015 = _Item_10015;
            inputItem._Item_10016 = _Item_10016;
            inputItem._Item_10017 = _Item_10017;
            inputItem._Item_10018 = _Item_10018;
            inputItem._Item_11011 = _Item_11011;
            inputItem._Item_11014 = _Item_11014;
            inputItem._Item_11015 = _Item_11015;
            inputItem._Item_11016 = _Item_11016;
            inputItem._Item_11017 = _Item_11017;
            inputItem._Item_11018 = _Item_11018;
            inputItem._Item_11211 = _Item_11211;
            inputItem._Item_11214 = _Item_11214;
            inputItem._Item_11221 = _Item_11221;
            inputItem._Item_11224 = _Item_11224;
            inputItem._Item_12211 = _Item_12211;
            inputItem._Item_12214 = _Item_12214;
            inputItem._Item_11231 = _Item_11231;
            inputItem._Item_11234 = _Item_11234;
            inputItem._Item_14001 = _Item_14001;
            inputItem._Item_14004 = _Item_14004;
            inputItem._Item_18111 = _Item_18111;
            inputItem._Item_18114 = _Item_18114;
            inputItem._Item_22011 = _Item_22011;
            inputItem._Item_22014 = _Item_22014;
            inputItem._Item_22021 = _Item_22021;
            inputItem._Item_22024 = _Item_22024;
            inputItem._Item_22031 = _Item_22031;
            inputItem._Item_22034 = _Item_22034;
            inputItem._Item_22111 = _Item_22111;
            inputItem._Item_22114 = _Item_22114;
            inputItem._Item_22211 = _Item_22211;
            inputItem._Item_22214 = _Item_22214;
            inputItem._Item_22411 = _Item_22411;
            inputItem._Item_22414 = _Item_22414;
            inputItem._Item_29021 = _Item_29021;
            inputItem._Item_29024 = _Item_29024;
            inputItem._Item_29011 = _Item_29011;
            inputItem._Item_29014 = _Item_29014;
            inputItem._Item_11012 = _Item_11012;
            inputItem._Item_14012 = _Item_14012;
            inputItem._Item_15032 = _Item_15032;
            inputItem._Item_15312 = _Item_15312;
            inputItem._Item_16012 = _Item_16012;
            inputItem._Item_16212 = _Item_16212;
            inputItem._Item_16312 = _Item_16312;
            inputItem._Item_17012 = _Item_17012;
            inputItem._Item_17042 = _Item_17042;
            inputItem._Item_18012 = _Item_18012;
            inputItem._Item_11013 = _Item_11013;
            inputItem._Item_11313 = _Item_11313;
            inputItem._Item_11323 = _Item_11323;
            inputItem._Item_15033 = _Item_15033;
            inputItem._Item_16043 = _Item_16043;
            inputItem._Item_16213 = _Item_16213;
            inputItem._Item_17013 = _Item_17013;
            inputItem._Item_16023 = _Item_16023;
            inputItem._Item_18013 = _Item_18013;
            inputItem._Item_41034 = _Item_41034;
            inputItem._Item_60014 = _Item_60014;
            inputItem._Item_61114 = _Item_61114;
            inputItem._Item_61014 = _Item_61014;
            inputItem._Item_22002 = _Item_22002;
            inputItem._Item_22112 = _Item_22112;
            inputItem._Item_22322 = _Item_22322;
            inputItem._Item_22312 = _Item_22312;
            inputItem._Item_20012 = _Item_20012;
            inputItem._Item_20013 = _Item_20013;
            inputItem._Item_21012 = _Item_21012;
            inputItem._Item_21013 = _Item_21013;
            inputItem._Item_25012 = _Item_25012;
            inputItem._Item_25013 = _Item_25013;
            inputItem._Item_25022 = _Item_25022;
            inputItem._Item_25023 = _Item_25023;
            inputItem._Item_27012 = _Item_27012;
            inputItem._Item_27113 = _Item_27113;
            inputItem._Item_40012 = _Item_40012;
            inputItem._Item_40013 = _Item_40013;
            inputItem._Item_42012 = _Item_42012;
            inputItem._Item_42013 = _Item_42013;
            inputItem._Item_10020 = _Item_10020;
            inputItem._Item_10021 = _Item_10021;
            inputItem._Item_14005 = _Item_14005;
            inputItem._Item_12312 = _Item_12312;
            inputItem._Item_12313 = _Item_12313;
            inputItem._Item_16016 = _Item_16016;
            inputItem._Item_16017 = _Item_16017;
            inputItem._Item_16026 = _Item_16026;
            inputItem._Item_22215 = _Item_22215;
            inputItem._Item_22218 = _Item_22218;
            inputItem._Item_22219 = _Item_22219;
            inputItem._Item_22213 = _Item_22213;
            inputItem._Item_22216 = _Item_22216;
            inputItem._Item_22217 = _Item_22217;
            inputItem._Item_22212 = _Item_22212;
            inputItem._Item_64015 = _Item_64015;
            inputItem._Item_64035 = _Item_64035;
            inputItem._Item_68013 = _Item_68013;
            inputItem._Item_25025 = _Item_25025;
            inputItem._Item_27112 = _Item_27112;
            inputItem._Item_40015 = _Item_40015;
            inputItem._Item_40023 = _Item_40023;
            inputItem._Item_40024 = _Item_40024;
            inputItem._Item_60515 = _Item_60515;
            inputItem._Item_60516 = _Item_60516;
            inputItem._Item_63015 = _Item_63015;
            inputItem._Item_63018 = _Item_63018;
            inputItem._Item_63017 = _Item_63017;
            inputItem._Item_55011 = _Item_55011;
            inputItem._Item_66026 = _Item_66026;
            inputItem._Item_66035 = _Item_66035;
            inputItem._Item_66036 = _Item_66036;
            inputItem._Item_66030 = _Item_66030;
            inputItem._Item_67116 = _Item_67116;
            inputItem._Item_67118 = _Item_67118;
            inputItem._Item_67110 = _Item_67110;
            inputItem._Item_60000 = _Item_60000;
            inputItem._Item_60010 = _Item_60010;
            inputItem._Item_60020 = _Item_60020;
            
            //ここから下は、自動生成
            inputItem._Item_001 = _Item_001;
            inputItem._Item_003 = _Item_003;
            inputItem._Item_008 = _Item_008;
            inputItem._Item_010 = _Item_010;
            inputItem._Item_012 = _Item_012;
            inputItem._Item_013 = _Item_013;
            inputItem._Item_018 = _Item_018;
            inputItem._Item_022 = _Item_022;
            inputItem._Item_023 = _Item_023;
            inputItem._Item_025 = _Item_025;
            inputItem._Item_028 = _Item_028;
            inputItem._Item_026 = _Item_026;
            inputItem._Item_031 = _Item_031;
            inputItem._Item_030 = _Item_030;
            inputItem._Item_035 = _Item_035;
            inputItem._Item_033 = _Item_033;
            inputItem._Item_038 = _Item_038;
            inputItem._Item_040 = _Item_040;
            inputItem._Item_043 = _Item_043;
            inputItem._Item_045 = _Item_045;
            inputItem._Item_048 = _Item_048;
            inputItem._Item_046 = _Item_046;
            inputItem._Item_053 = _Item_053;
            inputItem._Item_055 = _Item_055;
            inputItem._Item_057 = _Item_057;
            inputItem._Item_058 = _Item_058;
            inputItem._Item_060 = _Item_060;
            inputItem._Item_059 = _Item_059;
            inputItem._Item_061 = _Item_061;
            inputItem._Item_064 = _Item_064;
            inputItem._Item_065 = _Item_065;
            inputItem._Item_066 = _Item_066;
            inputItem._Item_067 = _Item_067;
            inputItem._Item_068 = _Item_068;
            inputItem._Item_069 = _Item_069;
            inputItem._Item_070 = _Item_070;
            inputItem._Item_071 = _Item_071;
            inputItem._Item_074 = _Item_074;
            inputItem._Item_072 = _Item_072;
            inputItem._Item_073 = _Item_073;
            inputItem._Item_075 = _Item_075;
            inputItem._Item_076 = _Item_076;
            inputItem._Item_077 = _Item_077;
            inputItem._Item_078 = _Item_078;
            inputItem._Item_079 = _Item_079;
            inputItem._Item_080 = _Item_080;
            inputItem._Item_081 = _Item_081;
            inputItem._Item_082 = _Item_082;
            inputItem._Item_084 = _Item_084;
            inputItem._Item_085 = _Item_085;
            inputItem._Item_086 = _Item_086;
            inputItem._Item_087 = _Item_087;
            inputItem._Item_088 = _Item_088;
            inputItem._Item_089 = _Item_089;
            inputItem._Item_090 = _Item_090;
            inputItem._Item_091 = _Item_091;
            inputItem._Item_092 = _Item_092;
            inputItem._Item_093 = _Item_093;
            inputItem._Item_094 = _Item_094;
            inputItem._Item_095 = _Item_095;
            inputItem._Item_096 = _Item_096;
            inputItem._Item_097 = _Item_097;
            inputItem._Item_098 = _Item_098;
            inputItem._Item_099 = _Item_099;
            inputItem._Item_100 = _Item_100;
            inputItem._Item_101 = _Item_101;

            // The caller owns the returned instance, which shares no state with this one.
            return inputItem;
        }
    }
}
