/*
 * Shared static slots for Prism delegate commands; each stays null until some code assigns it.
 */
using Microsoft.Practices.Prism.Commands;

namespace Valrivik
{
    class ValrivikCommands
    {
        public static DelegateCommand DelrecordCommand { get; set; }
        public static DelegateCommand UprecordCommand { get; set; }
        public static DelegateCommand SaveCommand { get; set; }
        public static DelegateCommand ExportCommand { get; set; }
        public static DelegateCommand DeleteMessageCommand { get; set; }
    }
}
