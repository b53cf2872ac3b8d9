#pragma warning disable 1591

namespace FinanzApp {
    using System;
    
    
    /// <summary>
    /// stats
    /// </summary>
    public partial class stats : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
        
        
        #line 18 "..\..\stats.xaml"
        internal FinanzApp.stats window;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\stats.xaml"
        internal System.Windows.Controls.ComboBox CB_month_select;
        
        #line default
        #line hidden
        
        
        #line 35 "..\..\stats.xaml"
        internal System.Windows.Controls.Label LBL_title;
        
        #line default
        #line hidden
        
        
        #line 60 "..\..\stats.xaml"
        internal System.Windows.Controls.Grid grid_cir;
        
        #line default
        #line hidden
        
        
        #line 62 "..\..\stats.xaml"
        internal System.Windows.Controls.Border bdr_in;
        
        #line default
        #line hidden
        
        
        #line 64 "..\..\stats.xaml"
        internal System.Windows.Controls.Grid in_container;
        
        #line default
        #line hidden
        
        
        #line 66 "..\..\stats.xaml"
        internal System.Windows.Controls.Canvas Canvas_in;
        
        #line default
        #line hidden
        
        
        #line 69 "..\..\stats.xaml"
        internal System.Windows.Controls.ItemsControl detailsItemsControl_in;
        
        #line default
        #line hidden
        
        
        #line 83 "..\..\stats.xaml"
        internal System.Windows.Controls.Border bdr_out;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\stats.xaml"
        internal System.Windows.Controls.Grid out_container;
        
        #line default
        #line hidden
        
        
        #line 87 "..\..\stats.xaml"
        internal System.Windows.Controls.Canvas Canvas_out;
        
        #line default
        #line hidden
        
        
        #line 90 "..\..\stats.xaml"
        internal System.Windows.Controls.ItemsControl detailsItemsControl_out;
        
        #line default
        #line hidden
        
        
        #line 105 "..\..\stats.xaml"
        internal System.Windows.Controls.Grid grid_stats;
        
        #line default
        #line hidden
        
        
        #line 110 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_ges_in;
        
        #line default
        #line hidden
        
        
        #line 115 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_ges_out;
        
        #line default
        #line hidden
        
        
        #line 120 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_middle_in;
        
        #line default
        #line hidden
        
        
        #line 125 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_middle_out;
        
        #line default
        #line hidden
        
        
        #line 130 "..\..\stats.xaml"
        internal System.Windows.Controls.Grid SP_gen;
        
        #line default
        #line hidden
        
        
        #line 133 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_setup_date;
        
        #line default
        #line hidden
        
        
        #line 138 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_setup_money;
        
        #line default
        #line hidden
        
        
        #line 143 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_win;
        
        #line default
        #line hidden
        
        
        #line 148 "..\..\stats.xaml"
        internal System.Windows.Controls.Button chart_btn;
        
        #line default
        #line hidden
        
        
        #line 155 "..\..\stats.xaml"
        internal System.Windows.Controls.Grid SP_month;
        
        #line default
        #line hidden
        
        
        #line 158 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_month_win;
        
        #line default
        #line hidden
        
        
        #line 162 "..\..\stats.xaml"
        internal System.Windows.Controls.TextBlock TB_previous_month_win;
        
        #line default
        #line hidden
        
        
        #line 165 "..\..\stats.xaml"
        internal System.Windows.Controls.Button navleft_btn;
        
        #line default
        #line hidden
        
        
        #line 167 "..\..\stats.xaml"
        internal System.Windows.Controls.Button navright_btn;
        
        #line default
        #line hidden
        
        
        #line 172 "..\..\stats.xaml"
        internal System.Windows.Controls.Grid Grid_chart;
        
        #line default
        #line hidden
        
        
        #line 176 "..\..\stats.xaml"
        internal System.Windows.Controls.Canvas maincanvas;
        
        #line default
        #line hidden
        
        
        #line 194 "..\..\stats.xaml"
        internal System.Windows.Controls.Button close_chart_btn;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Dradelio;component/stats.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\stats.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.window = ((FinanzApp.stats)(target));
            return;
            case 2:
            this.CB_month_select = ((System.Windows.Controls.ComboBox)(target));
            
            #line 34 "..\..\stats.xaml"
            this.CB_month_select.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.CB_month_select_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 3:
            this.LBL_title = ((System.Windows.Controls.Label)(target));
            return;
            case 4:
            this.grid_cir = ((System.Windows.Controls.Grid)(target));
            return;
            case 5:
            this.bdr_in = ((System.Windows.Controls.Border)(target));
            return;
            case 6:
            this.in_container = ((System.Windows.Controls.Grid)(target));
            
            #line 64 "..\..\stats.xaml"
            this.in_container.SizeChanged += new System.Windows.SizeChangedEventHandler(this.in_container_SizeChanged);
            
            #line default
            #line hidden
            return;
            case 7:
            this.Canvas_in = ((System.Windows.Controls.Canvas)(target));
            return;
            case 8:
            this.detailsItemsControl_in = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 9:
            this.bdr_out = ((System.Windows.Controls.Border)(target));
            return;
            case 10:
            this.out_container = ((System.Windows.Controls.Grid)(target));
            
            #line 85 "..\..\stats.xaml"
            this.out_container.SizeChanged += new System.Windows.SizeChangedEventHandler(this.out_container_SizeChanged);
            
            #line default
            #line hidden
            return;
            case 11:
            this.Canvas_out = ((System.Windows.Controls.Canvas)(target));
            return;
            case 12:
            this.detailsItemsControl_out = ((System.Windows.Controls.ItemsControl)(target));
            return;
            case 13:
            this.grid_stats = ((System.Windows.Controls.Grid)(target));
            return;
            case 14:
            this.TB_ges_in = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.TB_ges_out = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.TB_middle_in = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 17:
            this.TB_middle_out = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.SP_gen = ((System.Windows.Controls.Grid)(target));
            return;
            case 19:
            this.TB_setup_date = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 20:
            this.TB_setup_money = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 21:
            this.TB_win = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 22:
            this.chart_btn = ((System.Windows.Controls.Button)(target));
            
            #line 148 "..\..\stats.xaml"
            this.chart_btn.Click += new System.Windows.RoutedEventHandler(this.chart_btn_Click);
            
            #line default
            #line hidden
            return;
            case 23:
            this.SP_month = ((System.Windows.Controls.Grid)(target));
            return;
            case 24:
            this.TB_month_win = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 25:
            this.TB_previous_month_win = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 26:
            this.navleft_btn = ((System.Windows.Controls.Button)(target));
            
            #line 165 "..\..\stats.xaml"
            this.navleft_btn.Click += new System.Windows.RoutedEventHandler(this.navleft_btn_Click);
            
            #line default
            #line hidden
            return;
            case 27:
            this.navright_btn = ((System.Windows.Controls.Button)(target));
            
            #line 167 "..\..\stats.xaml"
            this.navright_btn.Click += new System.Windows.RoutedEventHandler(this.navright_btn_Click);
            
            #line default
            #line hidden
            return;
            case 28:
            this.Grid_chart = ((System.Windows.Controls.Grid)(target));
            return;
            case 29:
            this.maincanvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 30:
            this.close_chart_btn = ((System.Windows.Controls.Button)(target));
            
            #line 194 "..\..\stats.xaml"
            this.close_chart_btn.Click += new System.Windows.RoutedEventHandler(this.close_chart_btn_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
