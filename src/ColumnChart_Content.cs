namespace FinanzApp
{
    /// <summary>
    /// Eintrag in einem ColumnChart
    /// </summary>
    internal class ColumnChart_Content
    {
        /// <summary>
        /// Tabellenüberschrift
        /// </summary>
        public string Header { get; set; }
        /// <summary>
        /// Wert
        /// </summary>
        public double Value { get; set; }
    }
}
