namespace DataTypes
{
    /// <summary>
    /// Summary description for RefreshAction.
    /// </summary>
    public abstract class RefreshAction : UserAction
    {
        // Set construtor
        protected RefreshAction(bool Refresh)
        {
            // Refresh tells whoever applies the action whether the display should be redrawn
            // afterwards.
            _mRefresh = Refresh;
        }

        // Set/Get Refresh
        public bool Refresh
        {
            set { _mRefresh = value; }
            get { return _mRefresh; }
        }

        // Local Variable
        bool _mRefresh;
    }
}
