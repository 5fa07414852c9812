namespace CommonLib
{
    public class Mouse
    {
        // Etat de la Souris -- Mouse Pos
        public enum State
        {
            Default = 0,
            Over,
            Press,
        }
    }
}
