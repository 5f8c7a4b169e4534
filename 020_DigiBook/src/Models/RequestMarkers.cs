namespace DigiBook.Models
{
    // Markers on the request classes of Models/: which host ({{host}}), which verb, which service, where the fields go.
    public interface IPlatformPublic { }
    public interface IPlatformApplication { }
    public interface IServiceApi { }
    public interface IServicePublic { }
    public interface IMethodGet { }
    public interface IMethodPost { }
    public interface IMethodPatch { }
    public interface IMethodDelete { }
    public interface IDataTypeQuery { }
    public interface IDataTypeBodyForm { }
}
