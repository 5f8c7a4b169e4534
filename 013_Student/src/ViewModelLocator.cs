using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

namespace Student
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        static ViewModelLocator()
        {
            // The provider must be set before any GetInstance call; the static constructor
            // guarantees this.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // At design time, DesignDataService is registered so the designer does not construct
            // the runtime DataService.
            if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
            {
                // Create design time view services and models
                SimpleIoc.Default.Register<IDataService, DesignDataService>();
            }
            else
            {
                // Create run time view services and models
                SimpleIoc.Default.Register<IDataService, DataService>();
            }

            // Registered without a key, so GetInstance returns the same instance every time and
            // all bindings share one view model.
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<LoginViewModel>();
            SimpleIoc.Default.Register<ucHelpViewModel>();
            SimpleIoc.Default.Register<NewStudentIDcardModel>();
        }

        /// <summary>
        /// The static constructor has already run here, so the registrations exist before the first
        /// resolve.
        /// </summary>
        public MainViewModel Main
        {
            get
            {
                return ServiceLocator.Current.GetInstance<MainViewModel>();
            }
        }

        public LoginViewModel Login
        {
            get
            {
                return ServiceLocator.Current.GetInstance<LoginViewModel>();
            }
        }

        public ucHelpViewModel ucHelp
        {
            get
            {
                return ServiceLocator.Current.GetInstance<ucHelpViewModel>();
            }
        }

        public NewStudentIDcardModel ucNewStudentIDcard
        {
            get
            {
                return ServiceLocator.Current.GetInstance<NewStudentIDcardModel>();
            }
        }
        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
