/*
 * Declares a helper that opens an annotation's resource. Handlers are registered per type string
 * and each receives an AnnotArg.
 */
using System;
using BookCore.Entity;
using System.Windows;

namespace BookCore.Interface 
{
    public delegate void OpenResDelegate(AnnotArg arg);
    public interface IResOpenHelper
    {
        String BookFolder { get; }
        void SetBookFolderByPDFullPath(String fileName);
        void AddOpenResDelegate(String annotType,OpenResDelegate deleg);
        void Open(AnnotInfo annotInfo,Window winOwner,bool ignoreHideMResources=false);
        String User { get; set; }
    }
}
