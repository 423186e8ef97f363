<%@ Application Inherits="ResearchService.Global" %>
