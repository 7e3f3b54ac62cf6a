/*
 * Enumerates the two ways a form can be closed: save or cancel.
 */
namespace ElraVan.Modeler.Forms.BPMN
{
    public enum FormExit
    {
        SAVE = 0,
        CANCEL = 1
    }
}
