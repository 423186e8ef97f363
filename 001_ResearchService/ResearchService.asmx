<%@ WebService Class="ResearchService.ResearchService" %>
