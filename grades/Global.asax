<%@ Application Inherits="grades.Global" %>
