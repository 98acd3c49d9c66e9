namespace shared.valderen.services {
    /// <summary>
    /// A component that can undo its changes to the host system.
    /// </summary>
    public interface IDisposableComponent {

        /** undo all changes made by the ServiceImpl to the host-system */
        void disposeComponent();
    }
}
