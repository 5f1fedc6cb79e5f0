/*
 * Actor that reads and upserts installed-version reports through an injected
 * IRepository<InstalledReport>, answering each request to its sender. A
 * ReadInstalledVersionsReport gets back an InstalledVersionsReport that wraps either all stored
 * records or the caught exception. An InsertInstalledVersionsReport gets back true or false.
 * Repository errors are logged and turned into replies, so a caller asking the actor hears back
 * either way rather than waiting on a failed actor.
 */
using ObleZo.HLS.Actors.Messages.Launcher;
using ObleZo.Utilities.Abstract;
using ObleZo.Utilities.Model;
using ObleZo.Utilities.Repository;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using System;

namespace ObleZo.HLS.Actors.DataBase
{
	public class VersionDB : ReceiveActor
	{
		private readonly IRepository<InstalledReport> installedVersionsRepository;
		private readonly ILoggingAdapter logger = Context.GetLogger();

		public VersionDB(IRepository<InstalledReport> installedVersionsRepository)
		{
			this.installedVersionsRepository = installedVersionsRepository;

			Receive<ReadInstalledVersionsReport>(HandleReadInstalledVersionsReport);
			Receive<InsertInstalledVersionsReport>(HandleInsertInstalledVersions);
		}
		private void HandleReadInstalledVersionsReport(ReadInstalledVersionsReport msg)
		{
			logger.Info("Reading Installed versions report");
			InstalledVersionsReport installedsVersionReport;
			try
			{
				var reports = installedVersionsRepository.FindAll();
				installedsVersionReport = new InstalledVersionsReport(reports);
			}
			catch (Exception ex)
			{
				logger.Error(ex, "Error while reading applied versions report");
				installedsVersionReport = new InstalledVersionsReport(ex);
			}
			Sender.Tell(installedsVersionReport);
		}
		private void HandleInsertInstalledVersions(InsertInstalledVersionsReport msg)
		{
			try
			{
				installedVersionsRepository.Upsert(msg.Reports);
				Sender.Tell(true);
			}
			catch (Exception ex)
			{
				logger.Error(ex, "Error while inserting installed versions report");
				Sender.Tell(false);
			}
		}
		public static Props GetProps(ActorSystem actorSystem)
		{
			// Props come from Akka's DI resolver, which supplies the repository constructor
			// argument.
			return DependencyResolver.For(actorSystem).Props<VersionDB>();
		}
	}
}
