/*
 * Routes toolbar command codes to page navigation, zoom and print actions on a bound print job.
 * The constructor fills its own CommandRegistry and builds a StatusSynchronizer and a
 * PageTextUpdater around the same JobStateAdapter. BindDocument then hands the print job to both.
 * The handlers use printJob directly, so BindDocument must run before any registered command
 * fires. Navigation and zoom-mode handlers publish the bus refresh message, so subscribers such as
 * PageTextUpdater redraw.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using App.Converters;
using App.Core;
using App.Reports.Translation;
using App.Stages;
using App.Storage;
using Bindings;
using Dialogs2;
using Printing;
using Resources;

namespace App.Printing
{
    sealed class CommandBinder : IDisposable
    {
        private readonly JobStateAdapter jobState;
        private readonly PrintDialogFactory printDialog;
        private readonly PageTextUpdater labelUpdater;
        private readonly StatusSynchronizer toolbar;
        /// <summary>
        /// Owned by this class and disposed in Dispose.
        /// </summary>
        private readonly CommandRegistry commands = new CommandRegistry();
        private IPrintJob printJob;

        public CommandRegistry Commands => commands;

        public StatusSynchronizer Toolbar => toolbar;

        public PageTextUpdater LabelUpdater => labelUpdater;

        public CommandBinder(ParameterRegistry model, ConverterRegistry imagePreparation, JobStateAdapter imageDocument, PrintDialogFactory printerControl)
        {
            printDialog = printerControl;
            jobState = imageDocument;
            // Registration happens before the registry is handed to StatusSynchronizer, so the
            // synchronizer receives it already populated.
            RegisterCommands();
            toolbar = new StatusSynchronizer(Commands, imageDocument);
            labelUpdater = new PageTextUpdater(imageDocument, model, imagePreparation);
        }

        /// <summary>
        /// Replaces the print job used by the handlers here and by the label updater; until this
        /// runs, printJob is null.
        /// </summary>
        public void BindDocument(IPrintJob deploymentCommands)
        {
            printJob = deploymentCommands;
            Toolbar.SetProgress(deploymentCommands);
            LabelUpdater.BindDocument(deploymentCommands);
        }

        private void RegisterCommands()
        {
            // Each status code maps to one handler; Code61 is the only one that takes an argument,
            // the page text passed to GoToPage.
            Commands.Register(StatusCode.Code56, new ParameterlessHandler(AcceptDialog));
            Commands.Register(StatusCode.Code31, new ParameterlessHandler(ZoomTo60));
            Commands.Register(StatusCode.Code32, new ParameterlessHandler(ZoomTo80));
            Commands.Register(StatusCode.Code33, new ParameterlessHandler(ZoomTo100));
            Commands.Register(StatusCode.Code34, new ParameterlessHandler(ZoomTo120));
            Commands.Register(StatusCode.Code35, new ParameterlessHandler(ZoomTo150));
            Commands.Register(StatusCode.Code57, new ParameterlessHandler(GoToFirstPage));
            Commands.Register(StatusCode.Code58, new ParameterlessHandler(GoToPreviousPage));
            Commands.Register(StatusCode.Code61, new ActionHandler<string>(GoToPage));
            Commands.Register(StatusCode.Code59, new ParameterlessHandler(GoToNextPage));
            Commands.Register(StatusCode.Code60, new ParameterlessHandler(GoToLastPage));
            Commands.Register(StatusCode.Code63, new ParameterlessHandler(SetZoomAuto));
            Commands.Register(StatusCode.Code64, new ParameterlessHandler(SetZoom500));
            Commands.Register(StatusCode.Code65, new ParameterlessHandler(SetZoom250));
            Commands.Register(StatusCode.Code66, new ParameterlessHandler(SetZoom150));
            Commands.Register(StatusCode.Code67, new ParameterlessHandler(SetZoom100));
            Commands.Register(StatusCode.Code68, new ParameterlessHandler(SetZoom75));
            Commands.Register(StatusCode.Code69, new ParameterlessHandler(SetZoomCustom));
            Commands.Register(StatusCode.Code70, new ParameterlessHandler(SetZoom25));
            Commands.Register(StatusCode.Code71, new ParameterlessHandler(SetZoomReverse));
            Commands.Register(StatusCode.Code62, new ParameterlessHandler(Print));
        }

        public void Dispose()
        {
            Toolbar?.Dispose();
            LabelUpdater?.Dispose();
            Commands.Dispose();
        }

        private void AcceptDialog()
        {
            printJob.CloseDialog(DialogResult.OK);
        }

        /// <summary>
        /// GetZoomPercent with a non-Current stage returns the preset whatever the flag, here 60,
        /// which becomes the job position. The preview is then redrawn from the first page. The
        /// other ZoomTo handlers differ only in the stage.
        /// </summary>
        private void ZoomTo60()
        {
            jobState.SetPosition(ZoomTable.GetZoomPercent(Stage.Percent60, true));
            printJob.InvalidatePreview();
            printJob.SetStartPage(0);
        }

        private void ZoomTo80()
        {
            jobState.SetPosition(ZoomTable.GetZoomPercent(Stage.Percent80, true));
            printJob.InvalidatePreview();
            printJob.SetStartPage(0);
        }

        private void ZoomTo100()
        {
            jobState.SetPosition(ZoomTable.GetZoomPercent(Stage.Percent100, true));
            printJob.InvalidatePreview();
            printJob.SetStartPage(0);
        }

        private void ZoomTo120()
        {
            jobState.SetPosition(ZoomTable.GetZoomPercent(Stage.Percent120, true));
            printJob.InvalidatePreview();
            printJob.SetStartPage(0);
        }

        private void ZoomTo150()
        {
            jobState.SetPosition(ZoomTable.GetZoomPercent(Stage.Percent150, true));
            printJob.InvalidatePreview();
            printJob.SetStartPage(0);
        }

        /// <summary>
        /// Start pages are zero-based; the refresh is published only when the page actually
        /// changes, so calling this on the first page does nothing.
        /// </summary>
        private void GoToFirstPage()
        {
            if (printJob.GetStartPage() != 0)
            {
                printJob.SetStartPage(0);
                MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
            }
        }

        /// <summary>
        /// Stops at page 0, so the start page never goes negative.
        /// </summary>
        private void GoToPreviousPage()
        {
            if (printJob.GetStartPage() != 0)
            {
                printJob.SetStartPage(printJob.GetStartPage() - 1);
                MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
            }
        }

        /// <summary>
        /// Non-numeric text leaves the start page alone but still publishes a refresh, so
        /// subscribers redraw from the unchanged state. Valid numbers are one-based and clamped to
        /// 1 through jobState.GetPosition(): with a position of 5, "9" becomes 5 and start page 4,
        /// and "0" becomes 1 and start page 0.
        /// </summary>
        private void GoToPage(string text)
        {
            if (int.TryParse(text, out int page))
            {
                page = ComparableExtensions.Clamp(page, 1, jobState.GetPosition());
                printJob.SetStartPage(page - 1);
            }
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// The last valid start page is jobState.GetPosition() minus 1: with a position of 5, a
        /// start page of 3 moves to 4 and 4 stays put. A position of 0 gives a bound of -1, so
        /// nothing moves.
        /// </summary>
        private void GoToNextPage()
        {
            if (printJob.GetStartPage() < jobState.GetPosition() - 1)
            {
                printJob.SetStartPage(printJob.GetStartPage() + 1);
                MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
            }
        }

        /// <summary>
        /// Jumps straight to that last index under the same guard as GoToNextPage.
        /// </summary>
        private void GoToLastPage()
        {
            if (printJob.GetStartPage() < jobState.GetPosition() - 1)
            {
                printJob.SetStartPage(jobState.GetPosition() - 1);
                MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
            }
        }

        /// <summary>
        /// Each SetZoom handler sets one PrintRange mode and always publishes a refresh, even when
        /// the mode is unchanged; the numeric factor for each mode is in PrintRangeFactors, where
        /// Auto has no entry.
        /// </summary>
        private void SetZoomAuto()
        {
            printJob.SetZoomMode(PrintRange.Auto);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoom500()
        {
            printJob.SetZoomMode(PrintRange.Zoom500);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoom250()
        {
            printJob.SetZoomMode(PrintRange.Zoom250);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoom150()
        {
            printJob.SetZoomMode(PrintRange.Zoom150);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoom100()
        {
            printJob.SetZoomMode(PrintRange.Zoom100);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoom75()
        {
            printJob.SetZoomMode(PrintRange.Zoom75);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoomCustom()
        {
            printJob.SetZoomMode(PrintRange.Custom);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoom25()
        {
            printJob.SetZoomMode(PrintRange.Zoom25);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        private void SetZoomReverse()
        {
            printJob.SetZoomMode(PrintRange.Reverse);
            MessageBusHolder.Bus().Publish(Messages2.RefreshMessage(), null);
        }

        /// <summary>
        /// Any dialog result other than Cancel counts as accepted and redraws the preview from the
        /// first page; on Cancel the job is left as it was.
        /// </summary>
        private void Print()
        {
            PrintDocument document = printJob.GetDocument();
            if (printDialog.RunDialog(document) != DialogResult.Cancel)
            {
                printJob.InvalidatePreview();
                printJob.SetStartPage(0);
            }
        }
    }
}
