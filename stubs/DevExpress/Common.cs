// Stands in for the DevExpress WinForms controls: types shared between parts of this library, kept
// here until their owners move them into their own files (written from the console's calls).
