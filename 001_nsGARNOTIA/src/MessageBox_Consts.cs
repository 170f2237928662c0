/*
 * Caption text for the editor's message boxes.
 */
namespace nsGARNOTIA {
    internal class MessageBox_Consts
    {
        public const string DefaultCaption = "QUARALOR Dashboard Map Editor";
    }
}
