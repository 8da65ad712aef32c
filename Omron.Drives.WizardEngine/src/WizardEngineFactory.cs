/*
 * Hands out one shared factory, created lazily, whose single method builds a wizard engine from
 * five caller-supplied arguments.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.WizardEngine
{
    public class WizardEngineFactory
   {
       
       private static WizardEngineFactory instance;

       public static WizardEngineFactory Instance
       {
           get 
           {
               // The factory is created on first access, and every later read returns that same
               // object.
               if (instance == null)
               {
                   instance = new WizardEngineFactory();
               }
               return instance; 
           }
       }

       public IWizardEngineAll CreateWizardEngine(AddPages addPages, RemovePages removePages, Navigate navigate, SetNavigationButtonStateWithoutForce navigationButtonEnablementState, UpdateNavigationGui updateNavigationGui)
       {
           // Each call builds a new engine, which is not cached.
           return new WizardEngine(addPages, removePages, navigate, navigationButtonEnablementState, updateNavigationGui);
       }
   }
}
