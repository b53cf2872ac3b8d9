/*
 * Computes and draws income and expense statistics on a WPF page, either across all months or for
 * one month picked in the combo box. Each selection change clears the two category lists and
 * reloads entries through DataHandler into the shared Vars.month_edit_list. The entries are summed
 * into per-category fields, nonzero sums become pie slices, and draw_in and draw_out draw them;
 * both also rerun when the pie containers change size. The constructor must fill Winnings_list
 * before selecting index 0, because that first selection derives the account balance from it.
 * Paint_ColumnChart then sorts the same list and draws the monthly result bars on an overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FinanzApp
{
    /// <summary>
    /// Interaktionslogik für stats.xaml
    /// </summary>
    public partial class stats : Page
    {

        /// <summary>
        /// Slices and legend rows of the income pie, rebuilt on each selection change; their order
        /// is the order of the slices clockwise from the right-hand side of the circle.
        /// </summary>
        private List<pie_diagram_content> Categories_in { get; set; } = new List<pie_diagram_content>();
        /// <summary>
        /// Slices and legend rows of the expense pie; draw_out reads this list again on every
        /// resize, so it has to stay filled between selections.
        /// </summary>
        private List<pie_diagram_content> Categories_out { get; set; } = new List<pie_diagram_content>();
        /// <summary>
        /// One entry per month with the result value parsed from its text; it is summed for the
        /// account balance and later reordered and drawn as bars by Paint_ColumnChart.
        /// </summary>
        private List<ColumnChart_Content> Winnings_list { get; set; } = new List<ColumnChart_Content>();

        private float ges_in = 0;       //Gesamtsumme Einnahmen
        private float ges_out = 0;      //Gesamtsumme Ausgaben
        /// <summary>
        /// Per-category sums for one computation; general and the single-month path both zero them
        /// before summing, so nothing carries over between selections. The first seven collect
        /// MoneyOut, the last three MoneyIn.
        /// </summary>
        private float Hobby_Freetime = 0;
        private float Haushalt = 0;
        private float Versicherung = 0;
        private float Verkehrsmittel = 0;
        private float Arbeit_Büro = 0;
        private float Finanzierungen = 0;
        private float Sonstiges = 0;
        private float LohnGehalt = 0;
        private float Förderungen = 0;
        private float weitereEinnahmen = 0;
        private int ges_elements_in = 0;         //Kostenpunkte insgesamt Einnahmen (1 = 1)
        private int ges_elements_out = 0;        //Kostenpunkte insgesamt Ausgaben (1 = 1)

        /// <summary>
        /// Order matters here: the combo box and Winnings_list are filled first, then selecting
        /// index 0 runs the first computation and pie drawing, and only afterwards is the column
        /// chart painted, which reorders Winnings_list.
        /// </summary>
        public stats()
        {
            InitializeComponent();
            // A forced layout pass with unlimited space gives the containers an actual size inside
            // the constructor; without it ActualWidth and ActualHeight would still be 0 when the
            // first selection draws the pies.
            this.window.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            this.window.Arrange(new Rect(0, 0, this.window.DesiredSize.Width, this.window.DesiredSize.Height));
            Console.WriteLine(in_container.ActualHeight.ToString() + " debug");
            for (int i = 0; i < Vars.month_list.Count; i++)
            {
                // In CB_month_select_SelectionChanged, combo index k above 0 stands for
                // Vars.month_list[k - 1], while index 0 always selects the overall view.
                CB_month_select.Items.Add(Vars.month_list[i].month);
            }
            // month results first, the general view sums them into the account balance
            foreach (month_list_content item in Vars.month_list)
            {
                // The result text loses its final character (the currency sign, as in the 0€
                // fallback used further down) and is parsed with the current culture; a text that
                // does not parse throws out of the constructor.
                Winnings_list.Add(new ColumnChart_Content
                {
                    Header = item.month,
                    Value = Double.Parse(item.result.Remove(item.result.Length - 1, 1))
                });
            }
            // Setting the index raises SelectionChanged when it differs from the current one,
            // which runs general() and fills the account balance fields before any user action.
            CB_month_select.SelectedIndex = 0;
            // The column chart overlay can only be opened when beta features are on, but the chart
            // is painted either way.
            if (Vars.beta_features_activated)
            {
                chart_btn.Visibility = Visibility.Visible;
            }
            else
            {
                chart_btn.Visibility = Visibility.Collapsed;
            }

            // Painted once here; maincanvas is never cleared, so a second call would stack a new
            // chart over the old one.
            Paint_ColumnChart();
        }

        /// <summary>
        /// Hides the chart overlay and restores full opacity of the two content grids that
        /// chart_btn_Click dimmed.
        /// </summary>
        private void close_chart_btn_Click(object sender, RoutedEventArgs e)
        {
            Grid_chart.Visibility = Visibility.Collapsed;
            grid_cir.Opacity = 1;
            grid_stats.Opacity = 1;
        }

        /// <summary>
        /// Redraws the expense pie whenever its container changes size, since slice geometry comes
        /// from the container's current ActualWidth and ActualHeight.
        /// </summary>
        private void out_container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Canvas_out.Children.Clear();
            draw_out();
        }

        /// <summary>
        /// Redraws the income pie on resize; it reuses Categories_in as it stands, without
        /// recomputing any sums.
        /// </summary>
        private void in_container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Canvas_in.Children.Clear();
            draw_in();
        }

        /// <summary>
        /// Shows the column chart overlay and dims the content underneath to half opacity.
        /// </summary>
        private void chart_btn_Click(object sender, RoutedEventArgs e)
        {
            Grid_chart.Visibility = Visibility.Visible;
            grid_cir.Opacity = 0.5;
            grid_stats.Opacity = 0.5;
        }

        /// <summary>
        /// Steps forward through the combo box and wraps from the last item to index 0, the overall
        /// view; each change fires SelectionChanged.
        /// </summary>
        private void navright_btn_Click(object sender, RoutedEventArgs e)
        {
            if (CB_month_select.SelectedIndex == CB_month_select.Items.Count - 1)
            {
                CB_month_select.SelectedIndex = 0;
                return;
            }
            CB_month_select.SelectedIndex += 1;
        }

        /// <summary>
        /// Steps back and wraps from index 0 to the last item.
        /// </summary>
        private void navleft_btn_Click(object sender, RoutedEventArgs e)
        {
            if (CB_month_select.SelectedIndex == 0)
            {
                CB_month_select.SelectedIndex = CB_month_select.Items.Count - 1;
                return;
            }
            CB_month_select.SelectedIndex -= 1;
        }

        private void CB_month_select_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both category lists are cleared first so neither path appends slices to those of the
            // previous selection.
            Categories_in.Clear();
            Categories_out.Clear();
            // Index 0 is the overall view: general() fills the pies from every month, then the
            // balance is the start balance plus the sum of all monthly results. Example: start
            // 1000 and results 200 and -50 give a balance of 1150 and 150€ shown as win.
            if (CB_month_select.SelectedIndex == 0)
            {
                general();
                TB_setup_date.Text = Vars.setup_date.ToShortDateString();
                TB_setup_money.Text = Vars.acc_balance_start.ToString() + "€";
                Vars.acc_balance = Vars.acc_balance_start + Winnings_list.Sum(item => item.Value);
                TB_win.Text = (Vars.acc_balance - Vars.acc_balance_start).ToString() + "€";
                SP_gen.Visibility = Visibility.Visible;
                SP_month.Visibility = Visibility.Collapsed;
                Console.WriteLine((Vars.acc_balance - Vars.acc_balance_start).ToString() + "€");
                return;
            }
            // For index k the selected month is Vars.month_list[k - 1], and its stored result text
            // is shown unchanged.
            TB_month_win.Text = Vars.month_list[CB_month_select.SelectedIndex - 1].result;
            try
            {
                // The entry after the selected one in month_list is shown as previous month; for
                // the last entry the index is out of range, the exception is caught and 0€ is
                // shown instead.
                TB_previous_month_win.Text = Vars.month_list[CB_month_select.SelectedIndex].result;
            }
            catch (Exception)
            {
                TB_previous_month_win.Text = "0€";
            }
            SP_gen.Visibility = Visibility.Collapsed;
            SP_month.Visibility = Visibility.Visible;

            LBL_title.Content = Vars.month_list[CB_month_select.SelectedIndex - 1].month;
            // The shared edit list is emptied before this month's entry file is loaded, so the
            // sums below read only what this load puts into it.
            Vars.month_edit_list.Clear();
            DataHandler.load_create_edit_list(Vars.month_list[CB_month_select.SelectedIndex - 1].month + ".entry");
            // All sums and counters are reset because general() or an earlier month left its
            // totals in the same fields.
            ges_elements_in = 0;
            ges_elements_out = 0;
            ges_in = 0;
            ges_out = 0;
            Hobby_Freetime = 0;
            Haushalt = 0;
            Versicherung = 0;
            Verkehrsmittel = 0;
            Arbeit_Büro = 0;
            Finanzierungen = 0;
            Sonstiges = 0;
            LohnGehalt = 0;
            Förderungen = 0;
            weitereEinnahmen = 0;
            // Every entry adds to both totals whatever its category; only the ten known categories
            // feed a bucket and a counter, so an entry with any other category raises the totals
            // but not the counts used for averages.
            for (int i = 0; i < Vars.month_edit_list.Count; i++)
            {
                ges_in += Vars.month_edit_list[i].MoneyIn;
                ges_out += Vars.month_edit_list[i].MoneyOut;
                // Expense categories add MoneyOut and income categories add MoneyIn; the other
                // money field of such an entry only reaches the totals.
                switch (Vars.month_edit_list[i].Category)
                {
                    case "Hobby & Freizeit":
                        Hobby_Freetime += Vars.month_edit_list[i].MoneyOut;
                        ges_elements_out++;
                        break;
                    case "Haushalt":
                        Haushalt += Vars.month_edit_list[i].MoneyOut;
                        ges_elements_out++;
                        break;
                    case "Versicherungen":
                        Versicherung += Vars.month_edit_list[i].MoneyOut;
                        ges_elements_out++;
                        break;
                    case "Verkehrsmittel":
                        Verkehrsmittel += Vars.month_edit_list[i].MoneyOut;
                        ges_elements_out++;
                        break;
                    case "Arbeit & Büro":
                        Arbeit_Büro += Vars.month_edit_list[i].MoneyOut;
                        ges_elements_out++;
                        break;
                    case "Finanzierungen":
                        Finanzierungen += Vars.month_edit_list[i].MoneyOut;
                        ges_elements_out++;
                        break;
                    case "Sonstiges":
                        Sonstiges += Vars.month_edit_list[i].MoneyOut;
                        ges_elements_out++;
                        break;
                    case "Lohn & Gehalt":
                        LohnGehalt += Vars.month_edit_list[i].MoneyIn;
                        ges_elements_in++;
                        break;
                    case "Förderungen":
                        Förderungen += Vars.month_edit_list[i].MoneyIn;
                        ges_elements_in++;
                        break;
                    case "weitere Einnahmen":
                        weitereEinnahmen += Vars.month_edit_list[i].MoneyIn;
                        ges_elements_in++;
                        break;
                    default:
                        break;
                }
            }
            TB_ges_in.Text = ges_in.ToString() + "€";
            TB_ges_out.Text = ges_out.ToString() + "€";
            // Average per counted entry, with 0 when nothing was counted so there is no division
            // by zero. Example: two Lohn & Gehalt entries of 1000 and 500 give 1500€ total and
            // 750€ average.
            TB_middle_in.Text = (ges_elements_in == 0 ? 0 : ges_in / ges_elements_in).ToString() + "€";
            TB_middle_out.Text = (ges_elements_out == 0 ? 0 : ges_out / ges_elements_out).ToString() + "€";

            // Only categories with a nonzero sum become slices. Each percentage is a share of
            // ges_in, which also holds MoneyIn of entries outside these three categories, so the
            // slices fill the whole circle only when no such entries exist. Example: LohnGehalt
            // 1200 and Förderungen 300 out of 1500 give 80 and 20.
            if (LohnGehalt != 0)
            {
                Categories_in.Add(new pie_diagram_content
                {
                    Title = "Lohn & Gehalt",
                    Percentage = LohnGehalt / ges_in * 100,
                    ColorBrush = Brushes.LightBlue,
                });
            }
            if (Förderungen != 0)
            {
                Categories_in.Add(new pie_diagram_content
                {
                    Title = "Förderungen",
                    Percentage = Förderungen / ges_in * 100,
                    ColorBrush = Brushes.LightGreen,
                });
            }
            if (weitereEinnahmen != 0)
            {
                Categories_in.Add(new pie_diagram_content
                {
                    Title = "Weitere Einnahmen",
                    Percentage = weitereEinnahmen / ges_in * 100,
                    ColorBrush = Brushes.OrangeRed,
                });
            }

            // Expense slices follow the same rule against ges_out; each category keeps a fixed
            // colour, and LightBlue, LightGreen and OrangeRed are shared with the income pie.
            if (Hobby_Freetime != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Hobby & Freizeit",
                    Percentage = Hobby_Freetime / ges_out * 100,
                    ColorBrush = Brushes.LightBlue,
                });
            }
            if (Haushalt != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Haushalt",
                    Percentage = Haushalt / ges_out * 100,
                    ColorBrush = Brushes.LightGreen,
                });
            }
            if (Versicherung != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Versicherungen",
                    Percentage = Versicherung / ges_out * 100,
                    ColorBrush = Brushes.OrangeRed,
                });
            }
            if (Verkehrsmittel != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Verkehrsmittel",
                    Percentage = Verkehrsmittel / ges_out * 100,
                    ColorBrush = Brushes.Crimson,
                });
            }
            if (Arbeit_Büro != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Arbeit & Büro",
                    Percentage = Arbeit_Büro / ges_out * 100,
                    ColorBrush = Brushes.Cyan,
                });
            }
            if (Finanzierungen != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Finanzierungen",
                    Percentage = Finanzierungen / ges_out * 100,
                    ColorBrush = Brushes.MidnightBlue,
                });
            }
            if (Sonstiges != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Sonstiges",
                    Percentage = Sonstiges / ges_out * 100,
                    ColorBrush = Brushes.Aquamarine,
                });
            }
            // Both pies are redrawn from the freshly built lists; the drawing methods also rebind
            // the legends.
            draw_in();
            draw_out();
        }

        /// <summary>
        /// Called only from CB_month_select_SelectionChanged after the category lists are cleared;
        /// it loads each month's entry file in turn into the same shared list, so the sums
        /// accumulate over all months while the list holds one month at a time.
        /// </summary>
        private void general()      //alle Monate durchgehen und Tabelleninhalt nach Kategorie einsortieren
        {
            LBL_title.Content = "Allgemein";
            ges_elements_in = 0;
            ges_elements_out = 0;
            ges_in = 0;
            ges_out = 0;
            Hobby_Freetime = 0;
            Haushalt = 0;
            Versicherung = 0;
            Verkehrsmittel = 0;
            Arbeit_Büro = 0;
            Finanzierungen = 0;
            Sonstiges = 0;
            LohnGehalt = 0;
            Förderungen = 0;
            weitereEinnahmen = 0;
            for (int j = 0; j < Vars.month_list.Count; j++)
            {
                // Cleared before each month's load so the inner loop reads only the entries loaded
                // for that month.
                Vars.month_edit_list.Clear();
                DataHandler.load_create_edit_list(Vars.month_list[j].month + ".entry");
                for (int i = 0; i < Vars.month_edit_list.Count; i++)
                {
                    ges_in += Vars.month_edit_list[i].MoneyIn;
                    ges_out += Vars.month_edit_list[i].MoneyOut;
                    switch (Vars.month_edit_list[i].Category)
                    {
                        case "Hobby & Freizeit":
                            Hobby_Freetime += Vars.month_edit_list[i].MoneyOut;
                            ges_elements_out++;
                            break;
                        case "Haushalt":
                            Haushalt += Vars.month_edit_list[i].MoneyOut;
                            ges_elements_out++;
                            break;
                        case "Versicherungen":
                            Versicherung += Vars.month_edit_list[i].MoneyOut;
                            ges_elements_out++;
                            break;
                        case "Verkehrsmittel":
                            Verkehrsmittel += Vars.month_edit_list[i].MoneyOut;
                            ges_elements_out++;
                            break;
                        case "Arbeit & Büro":
                            Arbeit_Büro += Vars.month_edit_list[i].MoneyOut;
                            ges_elements_out++;
                            break;
                        case "Finanzierungen":
                            Finanzierungen += Vars.month_edit_list[i].MoneyOut;
                            ges_elements_out++;
                            break;
                        case "Sonstiges":
                            Sonstiges += Vars.month_edit_list[i].MoneyOut;
                            ges_elements_out++;
                            break;
                        case "Lohn & Gehalt":
                            LohnGehalt += Vars.month_edit_list[i].MoneyIn;
                            ges_elements_in++;
                            break;
                        case "Förderungen":
                            Förderungen += Vars.month_edit_list[i].MoneyIn;
                            ges_elements_in++;
                            break;
                        case "weitere Einnahmen":
                            weitereEinnahmen += Vars.month_edit_list[i].MoneyIn;
                            ges_elements_in++;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Same averaging and slice rules as the single-month path, now over all months
            // together.
            TB_ges_in.Text = ges_in.ToString() + "€";
            TB_ges_out.Text = ges_out.ToString() + "€";
            TB_middle_in.Text = (ges_elements_in == 0 ? 0 : ges_in / ges_elements_in).ToString() + "€";
            TB_middle_out.Text = (ges_elements_out == 0 ? 0 : ges_out / ges_elements_out).ToString() + "€";

            if (LohnGehalt != 0)
            {
                Categories_in.Add(new pie_diagram_content
                {
                    Title = "Lohn & Gehalt",
                    Percentage = LohnGehalt / ges_in * 100,
                    ColorBrush = Brushes.LightBlue,
                });
            }
            if (Förderungen != 0)
            {
                Categories_in.Add(new pie_diagram_content
                {
                    Title = "Förderungen",
                    Percentage = Förderungen / ges_in * 100,
                    ColorBrush = Brushes.LightGreen,
                });
            }
            if (weitereEinnahmen != 0)
            {
                Categories_in.Add(new pie_diagram_content
                {
                    Title = "Weitere Einnahmen",
                    Percentage = weitereEinnahmen / ges_in * 100,
                    ColorBrush = Brushes.OrangeRed,
                });
            }

            if (Hobby_Freetime != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Hobby & Freizeit",
                    Percentage = Hobby_Freetime / ges_out * 100,
                    ColorBrush = Brushes.LightBlue,
                });
            }
            if (Haushalt != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Haushalt",
                    Percentage = Haushalt / ges_out * 100,
                    ColorBrush = Brushes.LightGreen,
                });
            }
            if (Versicherung != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Versicherungen",
                    Percentage = Versicherung / ges_out * 100,
                    ColorBrush = Brushes.OrangeRed,
                });
            }
            if (Verkehrsmittel != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Verkehrsmittel",
                    Percentage = Verkehrsmittel / ges_out * 100,
                    ColorBrush = Brushes.Crimson,
                });
            }
            if (Arbeit_Büro != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Arbeit & Büro",
                    Percentage = Arbeit_Büro / ges_out * 100,
                    ColorBrush = Brushes.Cyan,
                });
            }
            if (Finanzierungen != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Finanzierungen",
                    Percentage = Finanzierungen / ges_out * 100,
                    ColorBrush = Brushes.MidnightBlue,
                });
            }
            if (Sonstiges != 0)
            {
                Categories_out.Add(new pie_diagram_content
                {
                    Title = "Sonstiges",
                    Percentage = Sonstiges / ges_out * 100,
                    ColorBrush = Brushes.Aquamarine,
                });
            }
            draw_in();
            draw_out();
        }

        /// <summary>
        /// Setting ItemsSource to null before assigning the same list again makes the ItemsControl
        /// rebuild its items; a plain List raises no change notifications, so reassigning the same
        /// reference alone would not refresh the legend.
        /// </summary>
        public void SourceUpdate(bool isIn)         //für die Erneuering der Anzeige der wichtigsten Ausgaben (Diagrammbeschriftung)
        {
            if (isIn)
            {
                detailsItemsControl_in.ItemsSource = null;
                detailsItemsControl_in.ItemsSource = Categories_in;
            }
            else
            {
                detailsItemsControl_out.ItemsSource = null;
                detailsItemsControl_out.ItemsSource = Categories_out;
            }
        }

        /// <summary>
        /// Draws the income pie into Canvas_in: separate slices for two or more categories,
        /// otherwise a single filled circle.
        /// </summary>
        private void draw_in()      //Einnahmen
        {
            Canvas_in.Children.Clear();
            Console.WriteLine(in_container.ActualWidth.ToString() + " - " + (in_container.ActualWidth - Canvas_in.Margin.Left - Canvas_in.Margin.Right).ToString());
            Console.WriteLine(in_container.ActualHeight.ToString() + " - " + (in_container.ActualHeight - Canvas_in.Margin.Top - Canvas_in.Margin.Bottom).ToString());
            // The usable area is the container size minus the canvas margins; the centre lies in
            // its middle and the radius is half the shorter side. Example: 300 by 200 after
            // margins gives centre (150, 100) and radius 100.
            double w = in_container.ActualWidth;
            double h = in_container.ActualHeight;
            h -= Canvas_in.Margin.Bottom + Canvas_in.Margin.Top;
            w -= Canvas_in.Margin.Right + Canvas_in.Margin.Left;

            double centerX = w / 2;
            double centerY = h / 2;
            double radius = Math.Min(w, h) / 2;
            // w and h are then both set to the shorter side, which sizes the circle in the
            // fallback branch; the slice branch uses only centre and radius.
            if (h > w)
                h = w;
            else
                w = h;
            // The legend is bound before drawing so it lists the current categories.
            SourceUpdate(true);
            Console.WriteLine(in_container.ActualWidth);

            for (int i = 0; i < detailsItemsControl_in.Items.Count; i++)
            {
                Console.WriteLine("in: " + detailsItemsControl_in.Items[i].ToString());
            }

            // Slices need at least two categories; a lone 100 percent slice would start and end at
            // the same point, and an arc between identical points draws nothing.
            if (Categories_in.Count >= 2)
            {
                float start_angle = 0;
                float end_angle;
                float previous_angle = 0;
                foreach (pie_diagram_content item in Categories_in)
                {
                    // Angles are in degrees from the positive x axis; since the screen y axis
                    // points down, growing angles run clockwise, matching the sweep direction of
                    // the arc.
                    double start_x = radius * Math.Cos(start_angle * Math.PI / 180) + centerX;
                    double start_y = radius * Math.Sin(start_angle * Math.PI / 180) + centerY;

                    // Each slice ends at its share of 360 degrees added to the previous end.
                    // Example: 80 and 20 percent give slices from 0 to 288 and from 288 to 360
                    // degrees.
                    end_angle = item.Percentage * 360 / 100 + previous_angle;
                    double end_x = radius * Math.Cos(end_angle * Math.PI / 180) + centerX;
                    double end_y = radius * Math.Sin(end_angle * Math.PI / 180) + centerY;

                    // The edges to and from the centre are not stroked, so slices carry no outline
                    // of their own.
                    LineSegment lineSegment1 = new LineSegment(new Point(start_x, start_y), false);
                    Size arcSize = new Size(radius, radius);
                    // Two end points and a radius fit two possible arcs; a share above 50 percent
                    // spans more than 180 degrees and needs the large one.
                    bool isLargeArc = item.Percentage > 50;
                    ArcSegment arcSegment = new ArcSegment
                    {
                        Size = arcSize,
                        Point = new Point(end_x, end_y),
                        SweepDirection = SweepDirection.Clockwise,
                        IsLargeArc = isLargeArc
                    };
                    LineSegment lineSegment4 = new LineSegment(new Point(centerX, centerY), false);
                    // The closed figure runs from the centre to the rim start, along the arc to
                    // the rim end, and back to the centre.
                    PathFigure pathFigure = new PathFigure(
                        new Point(centerX, centerY),
                        new List<PathSegment> { lineSegment1, arcSegment, lineSegment4 },
                        true
                    );
                    PathGeometry pathGeometry = new PathGeometry(new List<PathFigure> { pathFigure });
                    Path arcPath = new Path
                    {
                        Fill = item.ColorBrush,
                        Data = pathGeometry
                    };
                    Canvas_in.Children.Add(arcPath);
                    // Both angle variables take the new end so the next slice starts exactly where
                    // this one stopped, leaving no gap.
                    previous_angle = end_angle;
                    start_angle = end_angle;

                    // White separator lines from the centre to both rim points of the slice set it
                    // apart from its neighbours.
                    Line borderLine = new Line
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = lineSegment1.Point.X,
                        Y2 = lineSegment1.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 2
                    };
                    Line borderLine2 = new Line
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = arcSegment.Point.X,
                        Y2 = arcSegment.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 2
                    };
                    Canvas_in.Children.Add(borderLine);
                    Canvas_in.Children.Add(borderLine2);
                }
            }
            else
            {
                // Fallback circle for fewer than two categories, placed at the canvas origin with
                // the shorter side as diameter and outlined in Vars.fgc.
                Ellipse ellipse = new Ellipse();
                ellipse.Width = w;
                ellipse.Height = h;

                ellipse.Stroke = Vars.fgc;
                ellipse.StrokeThickness = 2;
                if (Categories_in.Count == 1)
                {
                    // With one category the whole circle takes its colour.
                    ellipse.Fill = Categories_in[0].ColorBrush;
                }
                else if (Categories_in.Count == 0)
                {
                    // With no categories a gray No Elements placeholder is added and the legend
                    // rebound so it is not empty. The placeholder stays in the list, so a redraw
                    // from a size change before the next selection finds one category and fills
                    // the circle gray.
                    ellipse.Fill = Vars.bgc;
                    Categories_in.Add(new pie_diagram_content() { Title = "No Elements", Percentage = 0, ColorBrush = Brushes.Gray });       //Erweiterung des List, damit Anzeige zu erkennen ist
                    SourceUpdate(true);
                }
                Canvas_in.Children.Add(ellipse);
            }
            Console.WriteLine("w_in: " + bdr_in.ActualWidth.ToString());
            Console.WriteLine("w_out: " + bdr_out.ActualWidth.ToString());
        }

        /// <summary>
        /// Draws the expense pie into Canvas_out with the same geometry, slice and fallback rules
        /// as draw_in, reading Categories_out.
        /// </summary>
        private void draw_out()          //Ausgaben
        {
            Canvas_out.Children.Clear();
            double w = out_container.ActualWidth;
            double h = out_container.ActualHeight;
            h -= Canvas_out.Margin.Bottom + Canvas_out.Margin.Top;
            w -= Canvas_out.Margin.Right + Canvas_out.Margin.Left;
            double centerX = w / 2;
            double centerY = h / 2;
            double radius = Math.Min(w, h) / 2;
            if (h > w)
                h = w;
            else
                w = h;
            // The expense legend is bound before drawing, as in draw_in.
            SourceUpdate(false);

            for (int i = 0; i < detailsItemsControl_out.Items.Count; i++)
            {
                Console.WriteLine("out: " + detailsItemsControl_out.Items[i]?.ToString());
            }

            if (Categories_out.Count >= 2)
            {
                float start_angle = 0;
                float end_angle;
                float previous_angle = 0;
                foreach (pie_diagram_content item in Categories_out)
                {
                    double start_x = radius * Math.Cos(start_angle * Math.PI / 180) + centerX;
                    double start_y = radius * Math.Sin(start_angle * Math.PI / 180) + centerY;

                    end_angle = item.Percentage * 360 / 100 + previous_angle;
                    double end_x = radius * Math.Cos(end_angle * Math.PI / 180) + centerX;
                    double end_y = radius * Math.Sin(end_angle * Math.PI / 180) + centerY;

                    LineSegment lineSegment1 = new LineSegment(new Point(start_x, start_y), false);
                    Size arcSize = new Size(radius, radius);
                    bool isLargeArc = item.Percentage > 50;
                    ArcSegment arcSegment = new ArcSegment
                    {
                        Size = arcSize,
                        Point = new Point(end_x, end_y),
                        SweepDirection = SweepDirection.Clockwise,
                        IsLargeArc = isLargeArc
                    };
                    LineSegment lineSegment4 = new LineSegment(new Point(centerX, centerY), false);
                    PathFigure pathFigure = new PathFigure(
                        new Point(centerX, centerY),
                        new List<PathSegment> { lineSegment1, arcSegment, lineSegment4 },
                        true
                    );
                    PathGeometry pathGeometry = new PathGeometry(new List<PathFigure> { pathFigure });
                    Path arcPath = new Path
                    {
                        Fill = item.ColorBrush,
                        Data = pathGeometry
                    };
                    Canvas_out.Children.Add(arcPath);
                    previous_angle = end_angle;
                    start_angle = end_angle;

                    Line borderLine = new Line
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = lineSegment1.Point.X,
                        Y2 = lineSegment1.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 2
                    };
                    Line borderLine2 = new Line
                    {
                        X1 = centerX,
                        Y1 = centerY,
                        X2 = arcSegment.Point.X,
                        Y2 = arcSegment.Point.Y,
                        Stroke = Brushes.White,
                        StrokeThickness = 2
                    };
                    Canvas_out.Children.Add(borderLine);
                    Canvas_out.Children.Add(borderLine2);
                }
            }
            else
            {
                Ellipse ellipse = new Ellipse();
                ellipse.Width = w;
                ellipse.Height = h;


                ellipse.Stroke = Vars.fgc;
                ellipse.StrokeThickness = 2;
                if (Categories_out.Count == 1)
                {
                    ellipse.Fill = Categories_out[0].ColorBrush;
                }
                else if (Categories_out.Count == 0)
                {
                    ellipse.Fill = Vars.bgc;
                    Categories_out.Add(new pie_diagram_content() { Title = "No Elements", Percentage = 0, ColorBrush = Brushes.Gray });       //Erweiterung des List, damit Anzeige zu erkennen ist
                    SourceUpdate(false);
                }
                Canvas_out.Children.Add(ellipse);
            }
        }

        /// <summary>
        /// Builds the monthly result bar chart on maincanvas: axis bounds are rounded from the
        /// data, a euros-per-pixel scale is derived, then gridlines, labels and one bar per month
        /// are placed at fixed pixel offsets.
        /// </summary>
        private void Paint_ColumnChart()        //für das Fortschritt-Balkendiagramm
        {
            // Winnings_list is rebuilt from the last to the first item that SortMonthAndYear
            // returns, and that reversed order is the left-to-right order of the bars.
            SortMonthList sortMonth = new SortMonthList();
            List<SortMonthList>list = sortMonth.SortMonthAndYear(Winnings_list);
            Winnings_list.Clear();
            for (int i = list.Count-1; i >=0; i--)
            {
                Winnings_list.Add(new ColumnChart_Content
                {
                    Header = list[i].MonthYear,
                    Value = list[i].Value
                });
                Console.WriteLine(Winnings_list.Count.ToString() + " sl");
            }
            try
            {
                // max and min start at 0, so max is never below 0 and min never above 0, which
                // keeps the zero line inside the chart.
                double max = 0, min = 0;
                double remainder_max = 0, remainder_min = 0;
                for (int i = 0; i < Winnings_list.Count; i++)
                {
                    max = Math.Max(Winnings_list[i].Value, max);
                    min = Math.Min(Winnings_list[i].Value, min);
                }
                // The top is rounded up to the next multiple of 50 or 100: 1230 has remainder 30
                // and becomes 1250, 1270 has remainder 70 and becomes 1300; a remainder of exactly
                // 0 or 50 leaves it unchanged.
                remainder_max = max % 100;
                remainder_min = min % 100;
                if (remainder_max > 0 && remainder_max < 50)
                {
                    max += (50 - remainder_max);
                }
                else if (remainder_max > 50 && remainder_max < 100)
                {
                    max += (100 - remainder_max);
                }
                if (min>0)
                {
                    min = 0;
                }
                else if (remainder_min < 0 && remainder_min>-50)
                {
                    // For negative values the remainder keeps the minus sign, so -130 has
                    // remainder -30 and min moves down to -150, while -170 has remainder -70 and
                    // moves to -200. The rounded minimum is written as a label near the lower left
                    // corner.
                    min -= (50+remainder_min);
                    TextBlock textBlock = new TextBlock
                    {
                        Text = min.ToString(),
                        Foreground = Brushes.Black,
                        FontSize = 12
                    };
                    maincanvas.Children.Add(textBlock);
                    Canvas.SetLeft(textBlock, 15);
                    Canvas.SetBottom(textBlock, 50);
                }
                else if (remainder_min < -50 && remainder_min > -100)
                {
                    min -= (100 + remainder_min);
                    TextBlock textBlock = new TextBlock
                    {
                        Text = min.ToString(),
                        Foreground = Brushes.Black,
                        FontSize = 12
                    };
                    maincanvas.Children.Add(textBlock);
                    Canvas.SetLeft(textBlock, 15);
                    Canvas.SetBottom(textBlock, 50);
                }
                Console.WriteLine(max.ToString() + " " + min.ToString());
                // Fixed layout in pixels: a canvas 500 high, a 25 margin, 50 between gridlines,
                // and bars 30 wide with 25 between them.
                int maxHeight = 500;
                int topOffset = 25;
                int bottomOffset = 50;
                int barwidth = 30;
                int spacing = 25;

                // Width grows with the month count: 125 plus 55 per month, e.g. 345 for four
                // months.
                int maxWidth = (5 * topOffset) + (Vars.month_list.Count) * barwidth + (Vars.month_list.Count * spacing);
                maincanvas.Width = maxWidth;
                maincanvas.Height = maxHeight;
                // First scale: integer division gives (500 - 50) / 50 = 9 gridline steps, and
                // multiplyer is euros per pixel. Example: max 1350 gives 1350 / 9 / 50 = 3.
                int zero_field = (maxHeight - 2 * topOffset) / bottomOffset;
                double multiplyer = max / zero_field / bottomOffset;
                Console.WriteLine(multiplyer.ToString() + "Multiplikator1");
                // minYaxis is the negative pixel room for values below zero plus a 25 margin,
                // measured with the first scale; adding it to the canvas height lifts the zero
                // line. Example: min 0 with scale 3 gives about -8.33, so 9 steps remain and the
                // zero line sits near 491.67.
                double minYaxis = (min - topOffset) / multiplyer;
                // Second scale over the steps left above the lifted zero line. Example: max 1350
                // and min -150 give minYaxis -175 / 3, about -58.33, then (475 - 58) / 50 = 8
                // steps and a scale of 3.375.
                zero_field = (maxHeight - topOffset + (int)minYaxis) / bottomOffset;
                multiplyer = max / zero_field / bottomOffset;
                Point startPoint = new Point(topOffset, topOffset); // oben links
                // zeroPoint is where the zero line meets the y axis: x is 50, and y is the canvas
                // height plus the negative minYaxis.
                Point zeroPoint = new Point(topOffset * 2, maxHeight + minYaxis); // unten links
                Point endPoint = new Point(maxWidth - topOffset, maxHeight - topOffset);  // unten rechts
                Console.WriteLine(multiplyer.ToString() + "Multiplikator2");
                double yaxisValue = 0;
                // Gridlines run upward from the zero line every 50 pixels while they stay at or
                // below 25; each label is its pixel height times the scale, rounded, e.g. 0, 150,
                // 300 with a scale of 3. Below zero only the minimum label is drawn.
                for (double j = zeroPoint.Y; j >= startPoint.Y; j -= bottomOffset)
                {
                    Line line = new Line
                    {
                        Stroke = Brushes.DarkGray,
                        StrokeThickness = 1,
                        X1 = zeroPoint.X,
                        Y1 = j,
                        X2 = endPoint.X,
                        Y2 = j
                    };
                    maincanvas.Children.Add(line);

                    TextBlock textBlock = new TextBlock
                    {
                        Text = string.Format("{0}", Math.Round((yaxisValue * multiplyer))),
                        Foreground = Brushes.Black,
                        FontSize = 12

                    };
                    maincanvas.Children.Add(textBlock);
                    Canvas.SetLeft(textBlock, zeroPoint.X - 35);
                    Canvas.SetTop(textBlock, j - 12.5);
                    yaxisValue += bottomOffset;
                }
                // The first bar starts 25 pixels right of the axis, and each following one sits 55
                // further right.
                double x_pos = zeroPoint.X + spacing;
                foreach (ColumnChart_Content item in Winnings_list)
                {
                    // A positive bar is value over scale high, and its top is set that far above
                    // the zero line so it stands on it.
                    if (item.Value >= 0)
                    {
                        Rectangle bar = new Rectangle
                        {
                            Fill = Brushes.Gold,
                            Width = barwidth,
                            Height = item.Value / multiplyer,

                            ToolTip = item.Header + "\n" + item.Value.ToString() + "€",
                            RadiusX = 5,
                            RadiusY = 5

                        };
                        maincanvas.Children.Add(bar);
                        Canvas.SetLeft(bar, x_pos);
                        Canvas.SetTop(bar, zeroPoint.Y - bar.Height);
                    }
                    else
                    {
                        // A negative value uses its absolute amount for the height, and
                        // subtracting value over scale adds that height back to the top, which
                        // lands on the zero line so the bar hangs below it. Example: -150 with
                        // scale 3.375 gives a bar about 44.4 pixels long.
                        Rectangle bar = new Rectangle
                        {
                            Fill = Brushes.Gold,
                            Width = barwidth,
                            Height = item.Value*-1 / multiplyer,

                            ToolTip = item.Header + "\n" + item.Value.ToString() + "€",
                            RadiusX = 5,
                            RadiusY = 5

                        };
                        maincanvas.Children.Add(bar);
                        Canvas.SetLeft(bar, x_pos);
                        Canvas.SetTop(bar, zeroPoint.Y - bar.Height-item.Value/multiplyer);
                    }
                    // The axis label joins the first three and the last five characters of the
                    // header; a header shorter than five characters makes Substring throw, which
                    // ends drawing at that bar.
                    TextBlock textblock = new TextBlock
                    {
                        Text = item.Header.Substring(0, 3)+item.Header.Substring(item.Header.Length-5,5),
                        FontSize = 12,
                        Foreground = Brushes.Black
                    };
                    maincanvas.Children.Add(textblock);
                    Canvas.SetLeft(textblock, x_pos - 10);
                    Canvas.SetTop(textblock, zeroPoint.Y + 5);
                    x_pos += barwidth + spacing;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the chart where it happened; parts already added stay on the
                // canvas and only the message goes to the console.
                Console.WriteLine(ex.Message);
            }
        }
    }
}
