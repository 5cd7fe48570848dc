/*
 * Builds chart data for presentation graphs by counting competence-group training-needs rows for a
 * person or group and pairing the counts with fixed labels. GeneratePresentationGraph picks one
 * private counting method per requested data kind; each returns an int array whose positions line
 * up with the label array set beside it. All counting methods fetch rows through a new
 * CompetenceGroupService and keep no shared state.
 */
using System;
using System.Collections.Generic;
using zalveRen.Core.Domain.Graph_Presentation;
using zalveRen.Core.Domain.Organisation;
using zalveRen.Business.Service.Training;
using zalveRen.Core.Domain.Training;

namespace zalveRen.Business.Service.Presentation_Graph
{
	public static class PresentationGraphService
	{
		public static PresentationGraph GeneratePresentationGraph(GraphType graphType, GraphPresentedData graphPresentedData, string Title = "Presentation Graph", string PersonnelId = null)
		{
			PresentationGraph graph = new PresentationGraph();
			// The graph is created first, but a null PersonnelId returns null rather than an empty
			// graph, so callers must check for null.
			if (PersonnelId == null) { return null; }
			graph.GraphTitle = Title;

			// A data kind with no case here returns the graph with only its title set, leaving
			// Data and Labels unassigned.
			switch (graphPresentedData){
				case GraphPresentedData.IndividualTrainingRequiredCompetency:
					graph.Data = GetIndividualRequiredTrainingCompetency(PersonnelId);
					graph.Labels = new string[] { "Not Set", "Not Used", "Used"};
					break;
				case GraphPresentedData.IndividualTrainingAttainedCompetency:
					graph.Data = GetIndividualAttainedTrainingCompetency(PersonnelId);
					graph.Labels = new string[] { "Not Set", "Not Competent", "Competent" };
					break;
				case GraphPresentedData.IndividualTrainingTrafficLight:
					graph.Data = GetIndividualTrafficLightTrainingCompetency(PersonnelId);
					graph.Labels = new string[] { "Not Set", "Below Required", "Above Required", "At Required" };
					break;
				case GraphPresentedData.OverallTNAValidationCompletion:
					graph.Data = GetTNACompletionData(PersonnelId);
					graph.Labels = new string[] { "Not Set", "Rejected", "Approved", "Needs Reviewing" };
					break;
			}
			return graph;
		}

		private static GraphColour[] GenerateColours(int length)
		{
			GraphColour[] colours = new GraphColour[length];
			Random random = new Random();
			for (int i = 0; i < length; i++){
				// Random.Next's upper bound is exclusive, so each channel falls in 0 to 254.
				colours[i] = new GraphColour() { R = random.Next(0,255), G = random.Next(0,255), B = random.Next(0,255) };
			}
			return colours;
		}

		private static int[] GetTNACompletionData(string personnelId)
		{
			CompetenceGroupService compGroupService = new CompetenceGroupService();
			// The personnel id is expanded to every training user in its competence groups, and
			// each user's rows are merged into one list.
			List<TrainingUser> userCompGroups = TrainingService.GetAllTrainingUsersInCompGroups(personnelId);
			List<vsCompetenceGroupTNA> userCompetenceGroups = new List<vsCompetenceGroupTNA>();
			foreach (TrainingUser user in userCompGroups)
			{
				userCompetenceGroups.AddRange(compGroupService.GetAllCompetenceGroupTNAById(user.PersonnelId));
			}

			int none = 0, rejected = 0, approved = 0, incomplete = 0; //No response, rejected, approved, incomplete
			foreach (vsCompetenceGroupTNA ucg in userCompetenceGroups) { 
				// A row without a status counts as needs reviewing only when both required and
				// attained ids are set; if either is null it counts as not set.
				if (ucg.PersonnelCompetenceStatusClassId == null) {
					if(ucg.RequiredCompetenceTypeClassId == null || ucg.AttainedCompetenceTypeClassId == null){ none++; }
					else { incomplete++; }
				} else {
					// A status other than APPROVED or REJECTED is counted in no bucket, so the
					// totals can be smaller than the row count.
					if (ucg.PersonnelCompetenceStatusClassId == "APPROVED") { approved++; }
					if (ucg.PersonnelCompetenceStatusClassId == "REJECTED") { rejected++; }
				}
			}			
			return new int[] {none,rejected,approved,incomplete};
		}

		private static int[] GetIndividualRequiredTrainingCompetency(string personnelId)
		{
			CompetenceGroupService compGroupService = new CompetenceGroupService();
			List<vsCompetenceGroupTNA> compGroups = compGroupService.GetAllCompetenceGroupTNAById(personnelId);
			int none = 0, notUsed = 0, used = 0;
			foreach (vsCompetenceGroupTNA compGroup in compGroups)
			{
				if (compGroup.RequiredCompetenceTypeClassId == null)
				{
					none++;
				}
				else if (Convert.ToInt32(compGroup.RequiredCompetenceTypeClassId) == 0)
				{
					notUsed++;
				}
				else
				{
					used++;
				}
			}
			return new int[] { none, notUsed, used };
		}

		private static int[] GetIndividualAttainedTrainingCompetency(string personnelId)
		{
			CompetenceGroupService compGroupService = new CompetenceGroupService();
			List<vsCompetenceGroupTNA> compGroups = compGroupService.GetAllCompetenceGroupTNAById(personnelId);
			int none = 0, notCompetent = 0, competent = 0;
			foreach (vsCompetenceGroupTNA compGroup in compGroups)
			{
				if (compGroup.AttainedCompetenceTypeClassId == null)
				{
					none++;
				}
				else if (Convert.ToInt32(compGroup.AttainedCompetenceTypeClassId) == 0)
				{
					notCompetent++;
				}
				else
				{
					competent++;
				}
			}
			return new int[] { none, notCompetent, competent };
		}

		private static int[] GetIndividualTrafficLightTrainingCompetency(string personnelId)
		{
			//Type { none, belowReq, AboveReq, AtReq }
			CompetenceGroupService compGroupService = new CompetenceGroupService();
			List<vsCompetenceGroupTNA> compGroups = compGroupService.GetAllCompetenceGroupTNAById(personnelId);
			int none = 0, belowReq = 0, aboveReq = 0, atReq = 0;
			foreach (vsCompetenceGroupTNA compGroup in compGroups)
			{
				// Checks run Green, Amber, Red in turn, so a row flagged both Green and Red counts
				// only as above required.
				if (compGroup.Green == 1)
				{
					aboveReq++;
				}
				else if (compGroup.Amber == 1)
				{
					atReq++;
				}
				else if (compGroup.Red == 1)
				{
					belowReq++;
				}
				else
				{
					none++;
				}
			}
			// Order matches the labels, so Green lands at index 2 and Amber at index 3.
			return new int[] { none, belowReq, aboveReq, atReq };
		}
	}
}
